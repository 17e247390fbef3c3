// Stand-in for the maker's control library Torvoza.Controls: the screens' base form, the error dialog,
// the grid's event arguments, the multi-select picker and its set-up, and the bill list controller,
// which reads the server stand-in's data (Fgs.Agent.cs).
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Torvoza.Eip.Controls;
using Torvoza.Fgs.Agent;

namespace Torvoza.Controls
{
    public class Form : System.Windows.Forms.Form
    {
    }

    public static class ExceptionHelper
    {
        /// <summary>
        /// A dialog titled with the caption, showing the message above the detail text.
        /// </summary>
        public static void ShowMessage(string message, string caption, string detail)
        {
            using (var dialog = new System.Windows.Forms.Form { Text = caption, Width = 560, Height = 360, StartPosition = FormStartPosition.CenterScreen })
            {
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                dialog.Controls.Add(new TextBox { Text = detail, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill });
                dialog.Controls.Add(new Label { Text = message, Dock = DockStyle.Top, Height = 40 });
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.ShowDialog();
            }
        }
    }

    public class CommonCustomerEventArgs : EventArgs
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// The picker's items and key field; the picked items are those whose keys its Text lists.
    /// </summary>
    public class MultiSelectProperties
    {
        private readonly ButtonEditMultiSelect owner;
        internal DataTable DataSource;
        internal string KeyField;

        internal MultiSelectProperties(ButtonEditMultiSelect owner)
        {
            this.owner = owner;
        }

        public DataTable GetSelectedDataTable(bool copy)
        {
            string[] keys = FormSelect.Keys(owner.Text);
            DataTable selected = DataSource.Clone();
            foreach (DataRow row in DataSource.Rows)
                if (keys.Contains(Convert.ToString(row[KeyField]))) selected.ImportRow(row);
            return selected;
        }
    }

    /// <summary>
    /// Its button opens a dialog listing the items, with ticks; the ticked keys show as its Text.
    /// </summary>
    public class ButtonEditMultiSelect : DevExpress.XtraEditors.ButtonEdit
    {
        public ButtonEditMultiSelect()
        {
            SelectProperties = new MultiSelectProperties(this);
        }

        public string Caption { get; set; }
        public MultiSelectProperties SelectProperties { get; }

        protected override void OnButtonClick()
        {
            using (var dialog = new FormSelect { Text = Caption, IsMultiSelect = true })
            {
                string picked = dialog.Pick(this, SelectProperties.DataSource, SelectProperties.KeyField, Text);
                if (picked != null) Text = picked;
            }
        }
    }

    /// <summary>
    /// Fills the pickers from the server's tables; the stand-in does not use the last three arguments.
    /// </summary>
    public static class BusinessControlComm
    {
        public static void InitGoodsMultiSelectControl(ButtonEditMultiSelect control, bool option, object condition, bool flag)
        {
            Init(control, "Goods", "Goods_No", "Goods_No,Goods_Name");
        }

        public static void InitWarehouseMultiSelectControl(ButtonEditMultiSelect control, bool option, object condition, bool flag)
        {
            Init(control, "Warehouse", "Warehouse_No", "Warehouse_No,Warehouse_Na");
        }

        private static void Init(ButtonEditMultiSelect control, string table, string keyField, string fields)
        {
            control.SelectProperties.DataSource = Generic.GetTableData(table, fields, "").Tables[0];
            control.SelectProperties.KeyField = keyField;
        }
    }

    /// <summary>
    /// Reads the report of the bill table that Bill's name gives (Purchase, Pureceipt).
    /// </summary>
    public class BillListController
    {
        public Form Bill { get; set; }

        /// <summary>
        /// The bills meeting every condition of the filter, each with Quantity, the sum of its lines
        /// (table Bill.Name + "Goods", joined on the bill table's first column).
        /// </summary>
        public DataTable GetReportAllData(DataSet filter)
        {
            DataSet data = FgsData.Load();
            DataTable bills = data.Tables[Bill.Name];
            DataTable lines = data.Tables[Bill.Name + "Goods"];
            string key = bills.Columns[0].ColumnName;
            DataTable report = bills.Clone();
            report.Columns.Add("Quantity", typeof(int));
            foreach (DataRow bill in bills.Rows)
            {
                if (!FgsData.Meets(bill, filter.Tables[0])) continue;
                DataRow row = report.Rows.Add(bill.ItemArray);
                row["Quantity"] = lines.Rows.Cast<DataRow>().Where(line => Equals(line[key], bill[key])).Sum(line => (int)line["Quantity"]);
            }
            return report;
        }
    }
}
