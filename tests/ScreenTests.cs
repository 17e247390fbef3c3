/*
 * Drives each export screen as a user would: the form is shown, its grid view is found, the filter
 * controls are filled, the query button loads bills or stock into the grid, rows are ticked
 * through their Select column, and then the test reads what the preview window lists and what the
 * exported file holds. Each test builds its own form in a using block, so no screen state carries
 * from one test to the next. Parallel runs are turned off because the helpers search
 * Application.OpenForms, which is shared by the whole process.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// Each screen as the program builds it, driven the way a user drives it.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Controls.Find with true searches every nested level. Single throws when no control has
        /// this name or when more than one does, and the cast throws when the control is of a
        /// different type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Show raises the form's Load event before the view is looked up.
        /// </summary>
        private static BarcodeExportGridView Open(Form form)
        {
            form.Show();
            return Find<BarcodeExportGridView>(form, "barcodeExportGridView1");
        }

        /// <summary>
        /// Looks only two levels down: at the view's child controls and at their children. It takes
        /// the first Button whose Text matches exactly, and First throws when none does.
        /// </summary>
        private static void Click(Control view, string text)
        {
            view.Controls.Cast<Control>().SelectMany(bar => bar.Controls.Cast<Control>()).OfType<Button>().First(button => button.Text == text).PerformClick();
        }

        /// <summary>
        /// Reads the DataSource straight after the click, so the result is only seen if the click
        /// handler binds it before returning.
        /// </summary>
        private static DataTable Query(BarcodeExportGridView view)
        {
            Click(view, "查询");
            return (DataTable)view.grid.DataSource;
        }

        private static string[] Column(DataTable table, string field)
        {
            return table.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[field])).ToArray();
        }

        /// <summary>
        /// Sets Select on every row: true when column index 1 holds one of the keys, false
        /// otherwise, so any earlier ticks are cleared. It relies on the bill key being the table's
        /// second column.
        /// </summary>
        private static void Tick(DataTable table, params string[] keys)
        {
            foreach (DataRow row in table.Rows)
                row["Select"] = keys.Contains(Convert.ToString(row[1]));
        }

        /// <summary>
        /// Clicks Preview and returns what the preview window shows, as "barcode goods colour long size quantity".
        /// </summary>
        private static string[] Preview(BarcodeExportGridView view)
        {
            // Takes the last open form whose title equals view.FormText. The table reference is
            // kept, so its rows can still be read after the window closes.
            Click(view, "预览");
            Form window = Application.OpenForms.Cast<Form>().Last(form => form.Text == view.FormText);
            var detail = (DataTable)window.Controls.OfType<GridView>().Single().DataSource;
            window.Close();
            return detail.Rows.Cast<DataRow>().Select(row => string.Join(" ", row["Barcode"], row["Goods_No"], row["Color"], row["Long"], row["Size"], row["Quantity"])).ToArray();
        }

        /// <summary>
        /// The lines of the file that Export writes.
        /// </summary>
        private static string[] Export(BarcodeExportGridView view)
        {
            // GetTempFileName creates an empty file, which ExportTo is expected to fill. The file
            // is deleted once its lines are read.
            string path = Path.GetTempFileName();
            view.ExportTo(path);
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            return lines;
        }

        [Fact]
        public void PurchaseBillsFilteredTickedPreviewedAndExported()
        {
            using (var form = new PurchaseExportForm())
            {
                BarcodeExportGridView view = Open(form);
                var filter = Find<PurchaseFilter>(form, "purchaseFilter1");
                filter.dtpFrom.Value = new DateTime(2026, 7, 1);
                filter.dtpFrom.Checked = true;
                filter.dtpTo.Value = new DateTime(2026, 7, 10);
                filter.dtpTo.Checked = true;
                filter.txtSupplyNo.Text = "S01";

                // With the date range and supplier S01 set, only PO001 and PO002 are expected,
                // with quantities 15 and 4.
                DataTable bills = Query(view);
                Assert.Equal(new[] { "PO001", "PO002" }, Column(bills, "Purchase_ID"));
                Assert.Equal(new[] { "15", "4" }, Column(bills, "Quantity"));
                Assert.Equal("单号", bills.Columns["Purchase_ID"].Caption);

                Tick(bills, "PO001", "PO002");
                // With customer C001, the G001 black 32/28 line is expected to show 8801000000017.
                // The other two lines keep their 6901 barcodes.
                view.CustomerID = "C001";
                Assert.Equal(new[]
                    {
                        "8801000000017 G001 黑色 32 28 10",
                        "6901000000035 G001 蓝色 34 30 4",
                        "6901000000042 G002 卡其 32 28 5"
                    }, Preview(view));

                string[] lines = Export(view);
                Assert.Equal("条码,货号,货品名称,颜色说明,内长,尺码,数量", lines[0]);
                Assert.Equal("8801000000017,G001,直筒牛仔裤,黑色,32,28,10", lines[1]);
                // Four lines are expected: the header plus the three previewed lines.
                Assert.Equal(4, lines.Length);
            }
        }

        [Fact]
        public void EmptyFilterListsEveryBillAndNoCustomerGivesHouseBarcodes()
        {
            using (var form = new PurchaseExportForm())
            {
                BarcodeExportGridView view = Open(form);
                DataTable bills = Query(view);
                Assert.Equal(new[] { "PO001", "PO002", "PO003", "PO004" }, Column(bills, "Purchase_ID"));

                Tick(bills, "PO001");
                // With no CustomerID, the same G001 line carries 6901000000011 instead of the 8801
                // code.
                Assert.Equal(new[] { "6901000000011 G001 黑色 32 28 10", "6901000000042 G002 卡其 32 28 5" }, Preview(view));
            }
        }

        [Fact]
        public void GoodsReceiptsInGoodsOrderThenInTheBillsLineOrder()
        {
            using (var form = new PureceiptExportForm())
            {
                BarcodeExportGridView view = Open(form);
                var filter = Find<PureceiptFilter>(form, "filter1");
                filter.dtpTo.Value = new DateTime(2026, 7, 31);
                filter.dtpTo.Checked = true;
                DataTable bills = Query(view);
                Assert.Equal(new[] { "PR001", "PR002" }, Column(bills, "PureceiptID"));

                Tick(bills, "PR001", "PR002");
                Assert.Equal(new[]
                    {
                        "6901000000011 G001 黑色 32 28 7",
                        "6901000000028 G001 黑色 32 30 2",
                        "6901000000059 G002 卡其 32 30 3",
                        "6901000000066 G003 黑色 34 28 1"
                    }, Preview(view));

                // Ticking this box is expected to add an eighth header column. Its values run 1,
                // 2, 3, 4 down the four exported rows.
                view.chkSortByBillGoodsList.Checked = true;
                string[] lines = Export(view);
                Assert.Equal("条码,货号,货品名称,颜色说明,内长,尺码,数量,货号序列", lines[0]);
                Assert.Equal(new[] { "1", "2", "3", "4" }, lines.Skip(1).Select(line => line.Split(',').Last()).ToArray());
            }
        }

        [Fact]
        public void WarehouseStockOfThePickedGoodsAndWarehousesThenOfAll()
        {
            using (var form = new WareStockExportForm())
            {
                BarcodeExportGridView view = Open(form);
                Find<Torvoza.Controls.ButtonEditMultiSelect>(form, "sltGoods").Text = "G001,G002";
                Find<Torvoza.Controls.ButtonEditMultiSelect>(form, "sltWarehouse").Text = "W01";
                DataTable stock = Query(view);
                Assert.Equal(new[] { "20", "15", "9" }, Column(stock, "Quantity"));

                // Ticking rows 0 and 2 selects the rows with quantities 20 and 9, which the
                // preview shows as one G001 line and one G002 line.
                stock.Rows[0]["Select"] = true;
                stock.Rows[2]["Select"] = true;
                view.CustomerID = "C001";
                Assert.Equal(new[] { "8801000000017 G001 黑色 32 28 20", "6901000000042 G002 卡其 32 28 9" }, Preview(view));

                // With both pickers emptied, every goods item and warehouse is listed. G001 then
                // appears on two rows, with 25 and 15.
                Find<Torvoza.Controls.ButtonEditMultiSelect>(form, "sltGoods").Text = "";
                Find<Torvoza.Controls.ButtonEditMultiSelect>(form, "sltWarehouse").Text = "";
                Assert.Equal(new[] { "G001 25", "G001 15", "G002 9", "G003 4" },
                    Query(view).Rows.Cast<DataRow>().Select(row => row["Goods_No"] + " " + row["Quantity"]).ToArray());
            }
        }

        [Fact]
        public void ChannelStockOfOneChannelAndOfSeveral()
        {
            using (var form = new ShopStockExportForm())
            {
                BarcodeExportGridView view = Open(form);
                var channels = Find<Torvoza.Eip.Controls.ButtonEditSelect>(form, "sltCustomer");
                // ButtonEditSelect.GetData turns a single key into one condition row. Several
                // keys, as at the next step, go into a separate table named after the query and
                // key field.
                channels.Text = "C001";
                Assert.Equal(new[] { "3", "6" }, Column(Query(view), "Quantity"));

                channels.Text = "C001,C002";
                DataTable stock = Query(view);
                Assert.Equal(new[] { "G001 7", "G001 2", "G002 6" }, stock.Rows.Cast<DataRow>().Select(row => row["Goods_No"] + " " + row["Quantity"]).ToArray());

                stock.Rows[0]["Select"] = true;
                view.CustomerID = "C002";
                Assert.Equal(new[] { "8802000000016 G001 黑色 32 28 7" }, Preview(view));
            }
        }

        [Fact]
        public void AnExceptionOnTheUiThreadIsShownAndTheProgramGoesOn()
        {
            // The handler is invoked on this thread, so its dialog can only be read from a timer
            // tick. Such a tick runs while a message loop, such as a modal dialog's, is pumping.
            // The tick records the Text of each of the Error form's child controls, joined by "|",
            // and closes the form so the call can return.
            string shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "Error");
                if (dialog == null) return;
                shown = string.Join("|", dialog.Controls.Cast<Control>().Select(control => control.Text));
                dialog.Close();
            };
            timer.Start();
            // Finds the private static handler by name. If it is renamed, GetMethod returns null
            // and the Invoke below throws.
            MethodInfo handler = typeof(PurchaseExportForm).Assembly.GetType("Torvoza.Eip.Program")
                .GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static);
            handler.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("boom")) });
            timer.Stop();
            // "|boom|" only matches when some control's text is exactly the message and lies
            // between other controls. The next assertion checks that the exception's full text is
            // shown as well.
            Assert.Contains("|boom|", shown);
            Assert.Contains("System.InvalidOperationException: boom", shown);
        }
    }
}
