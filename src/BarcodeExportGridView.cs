/*
 * Shows the records a GetDataSourceEvent handler returns in a grid with a leading Select tick
 * column, and turns the ticked rows into barcode detail for preview or CSV export. Query raises
 * GetDataSourceEvent, locks the returned columns, adds Select and applies Captions. Preview and
 * Export both go through GetDetail. GetDetail packs the ticked rows' BillIDField values and a
 * fixed list of output columns into a DataSet, raises PreviewClickEvent, and reads back whatever
 * DataSet the handler leaves in Value. GetDetail reads the table that Query bound, so Query has to
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Controls;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
    /// <summary>
    /// Lists the records that GetDataSourceEvent returns, each with a Select tick; Preview and Export hand
    /// the ticked ones to PreviewClickEvent, which turns them into the barcode detail for the chosen
    /// customer (none: the house barcodes).
    /// </summary>
    public class BarcodeExportGridView : XtraUserControl
    {
        /// <summary>
        /// Read once at construction; the row order of this table fixes which combo index stands
        /// for which customer (index k is row k-1).
        /// </summary>
        private readonly DataTable customers = Generic.GetTableData("Customer", "Customer_ID,Customer_Na", "").Tables[0];
        internal readonly ComboBox cboCustomer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(50, 8), Width = 180 };
        internal readonly CheckBox chkSortByBillGoodsList = new CheckBox { Text = "按单据货号顺序", AutoSize = true, Location = new Point(245, 10), Visible = false };
        internal readonly GridView grid = new GridView { Dock = DockStyle.Fill };
        private string billGoodsIDField;

        public BarcodeExportGridView()
        {
            // Item 0 is the empty entry meaning no customer, which is why CustomerID offsets every
            // index by one.
            cboCustomer.Items.Add("");
            foreach (DataRow customer in customers.Rows)
                cboCustomer.Items.Add(customer["Customer_ID"] + " " + customer["Customer_Na"]);
            cboCustomer.SelectedIndex = 0;
            var bar = new Panel { Dock = DockStyle.Top, Height = 36 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "客户:", Location = new Point(8, 12), AutoSize = true }, cboCustomer, chkSortByBillGoodsList });
            AddButton(bar, "查询", 420, Query);
            AddButton(bar, "预览", 500, Preview);
            AddButton(bar, "导出", 580, Export);
            Controls.Add(grid);
            Controls.Add(bar);
        }

        public event EventHandler<CommonCustomerEventArgs> GetDataSourceEvent;
        public event EventHandler<CommonCustomerEventArgs> PreviewClickEvent;

        /// <summary>
        /// The ticked rows' columns that the preview hands on, comma-separated.
        /// </summary>
        public string BillIDField { get; set; }

        /// <summary>
        /// The detail's column to sort by when SortByBillGoodsList is on; the sort choice shows only when set.
        /// </summary>
        public string BillGoodsIDField
        {
            get { return billGoodsIDField; }
            set
            {
                billGoodsIDField = value;
                // The sort tick box only makes sense with a field to sort by, so clearing the
                // field hides it.
                chkSortByBillGoodsList.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public Dictionary<string, string> Captions { get; set; }

        /// <summary>
        /// The chosen customer's ID, null for none.
        /// </summary>
        public string CustomerID
        {
            // Index 0 gives null; index 3, for example, reads customers row 2.
            get { return cboCustomer.SelectedIndex > 0 ? (string)customers.Rows[cboCustomer.SelectedIndex - 1]["Customer_ID"] : null; }
            // With no matching row FirstOrDefault gives null and IndexOf returns -1, so an unknown
            // or null ID selects index 0, the empty entry.
            set { cboCustomer.SelectedIndex = 1 + customers.Rows.IndexOf(customers.Rows.Cast<DataRow>().FirstOrDefault(customer => (string)customer["Customer_ID"] == value)); }
        }

        public string FormText { get; set; }
        public string ModuleID { get; set; }
        public bool SortByBillGoodsList => chkSortByBillGoodsList.Checked;
        public string TableName { get; set; }

        private static void AddButton(Panel bar, string text, int left, Action click)
        {
            var button = new Button { Text = text, Location = new Point(left, 6), Width = 72 };
            button.Click += (sender, e) => click();
            bar.Controls.Add(button);
        }

        private void Query()
        {
            var e = new CommonCustomerEventArgs();
            // The handler must put a DataTable in Value; the cast below relies on it.
            GetDataSourceEvent?.Invoke(this, e);
            var table = (DataTable)e.Value;
            // Locks the data columns before Select is added, so the tick is the only editable
            // cell.
            foreach (DataColumn column in table.Columns)
                column.ReadOnly = true;
            // New rows start unticked; SetOrdinal(0) below moves the tick to the first column.
            table.Columns.Add(new DataColumn("Select", typeof(bool)) { DefaultValue = false });
            table.Columns["Select"].SetOrdinal(0);
            foreach (DataColumn column in table.Columns)
                column.Caption = Captions != null && Captions.TryGetValue(column.ColumnName, out string caption) ? caption : column.ColumnName;
            grid.DataSource = table;
        }

        /// <summary>
        /// The barcode detail of the ticked rows: PreviewClickEvent gets a DataSet of the table TableName
        /// (their BillIDField columns) and the table OutItem (field, caption of each output column).
        /// </summary>
        private DataTable GetDetail()
        {
            var source = (DataTable)grid.DataSource;
            var selection = new DataSet();
            // The names are split on commas without trimming, so "A,B" gives columns A and B,
            // while "A, B" looks for a column named " B".
            string[] idFields = BillIDField.Split(',');
            DataTable ticked = selection.Tables.Add(TableName);
            // Copies each ID column's type from the grid table, so the handler sees the same types
            // as the source.
            foreach (string field in idFields)
                ticked.Columns.Add(field, source.Columns[field].DataType);
            // Only rows whose Select is true are copied; rows left at the default false are
            // skipped.
            foreach (DataRow row in source.Rows.Cast<DataRow>().Where(row => (bool)row["Select"]))
                ticked.Rows.Add(idFields.Select(field => row[field]).ToArray());
            // The order of these rows is the order of the output columns, and Caption becomes each
            // column's header.
            DataTable outItem = selection.Tables.Add("OutItem");
            outItem.Columns.Add("Field");
            outItem.Columns.Add("Caption");
            outItem.Rows.Add("Barcode", "条码");
            outItem.Rows.Add("Goods_No", "货号");
            outItem.Rows.Add("Goods_Name", "货品名称");
            outItem.Rows.Add("Color", "颜色说明");
            outItem.Rows.Add("Long", "内长");
            outItem.Rows.Add("Size", "尺码");
            outItem.Rows.Add("Quantity", "数量");

            var e = new CommonCustomerEventArgs { Value = selection };
            PreviewClickEvent?.Invoke(this, e);
            // The handler replaces Value with its own DataSet; only its first table is used.
            DataTable detail = ((DataSet)e.Value).Tables[0];
            if (SortByBillGoodsList && !string.IsNullOrEmpty(BillGoodsIDField))
                detail = new DataView(detail, "", BillGoodsIDField, DataViewRowState.CurrentRows).ToTable();
            return detail;
        }

        private void Preview()
        {
            var window = new Torvoza.Controls.Form { Text = FormText, Size = new Size(760, 480), StartPosition = FormStartPosition.CenterParent };
            // Shown without blocking, owned by the form that holds this control.
            window.Controls.Add(new GridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = GetDetail() });
            window.Show(FindForm());
        }

        private void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = FormText + ".csv" })
            {
                // Cancelling the dialog writes nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK) ExportTo(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the barcode detail to the file: comma-separated, caption row first, UTF-8.
        /// </summary>
        internal void ExportTo(string path)
        {
            DataTable detail = GetDetail();
            // The header row uses the detail's column captions, which may differ from its column
            // names.
            var lines = new List<string> { string.Join(",", detail.Columns.Cast<DataColumn>().Select(column => column.Caption)) };
            // string.Join calls ToString on each value, so a DBNull cell writes as an empty field.
            lines.AddRange(detail.Rows.Cast<DataRow>().Select(row => string.Join(",", row.ItemArray)));
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }
}
