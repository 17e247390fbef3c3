// Stand-in for the DevExpress WinForms controls (commercial, not to be had here): only the members that
// the project's files set or call, each built on the matching Windows Forms control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; }
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class RepositoryItemButtonEdit : ISupportInitialize
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public TextEditStyles TextEditStyle { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// A text box with a "..." button for each of Properties.Buttons; a click calls OnButtonClick.
    /// </summary>
    public class ButtonEdit : UserControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };

        public ButtonEdit()
        {
            Controls.Add(textBox);
        }

        public RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit();

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            textBox.ReadOnly = Properties.TextEditStyle == TextEditStyles.DisableTextEditor;
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                var button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };
                button.Click += (sender, e) => OnButtonClick();
                Controls.Add(button);
            }
        }

        protected virtual void OnButtonClick()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The grid: column headers are the bound DataColumns' captions, and a tick is committed at once.
    /// </summary>
    public class GridView : DataGridView
    {
        public GridView()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            DataBindingComplete += (sender, e) =>
            {
                if (DataSource is DataTable table)
                    foreach (DataGridViewColumn column in Columns)
                        column.HeaderText = table.Columns[column.DataPropertyName].Caption;
            };
            CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (IsCurrentCellDirty) CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        Custom
    }

    public class BaseLayoutItem : ISupportInitialize
    {
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
    }

    /// <summary>
    /// Lays the Root group's items out top to bottom, in the order of their Location: each item's control
    /// gets the item's place, stretched to this control's width; a Custom item keeps its MaxSize height and
    /// the last item takes the remaining height.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private const int GroupPadding = 10, ItemPadding = 2;

        public LayoutControlGroup Root { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null) return;
            List<LayoutControlItem> items = Root.Items.OfType<LayoutControlItem>().OrderBy(item => item.Location.Y).ToList();
            int top = GroupPadding;
            foreach (LayoutControlItem item in items)
            {
                int height = item == items.Last() ? ClientSize.Height - GroupPadding - top
                    : item.SizeConstraintsType == SizeConstraintsType.Custom && item.MaxSize.Height > 0 ? item.MaxSize.Height
                    : item.Size.Height;
                item.Control.Bounds = new Rectangle(GroupPadding + ItemPadding, top + ItemPadding,
                    ClientSize.Width - 2 * (GroupPadding + ItemPadding), height - 2 * ItemPadding);
                top += height;
            }
        }
    }
}
