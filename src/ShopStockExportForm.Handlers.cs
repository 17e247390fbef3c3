/*
 * Feeds the shop-stock barcode grid. On GetDataSourceEvent the handler turns the goods and channel
 * picker selections into DataSets and asks Stock.GetCustomerStockForBarcodeExport for rows; on
 * PreviewClickEvent it passes the grid's DataSet to Stock.ExportStockBarcodeDetail. Both calls
 * carry the user ID and the grid's CustomerID. InitControl sets up the pickers, and Load sets the
 * grid's captions, key fields and table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Core;
using Torvoza.Common;
using Torvoza.Eip.Controls;
using Torvoza.Controls;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
    public partial class ShopStockExportForm
    {
        /// <summary>
        /// The goods picker is set up by the shared helper, while the channel picker gets a caption
        /// and a multi-select dialog built on a customer query.
        /// </summary>
        private void InitControl()
        {
            BusinessControlComm.InitGoodsMultiSelectControl(sltGoods, false, null,true);
            this.sltCustomer.Caption = "渠道选择";
            this.sltCustomer.FormSelect = new FormSelect
            {
                QueryControl = new QueryCustomer(),
                IsMultiSelect = true
            };
        }

        /// <summary>
        /// The DataSet arriving in e.Value is replaced by the barcode detail returned for it.
        /// </summary>
        private void barcodeExportGridView1_PreviewClickEvent(object sender, CommonCustomerEventArgs e)
        {
            e.Value =Stock.ExportStockBarcodeDetail(e.Value as DataSet, GlobalObject.UserID,barcodeExportGridView1.CustomerID);
        }

        private DataSet dsData = null;

        private void barcodeExportGridView1_GetDataSourceEvent(object sender, CommonCustomerEventArgs e)
        {
            DataSet dscGoods = new DataSet();
            DataSet dscChannel = new DataSet();

            // Empty picker text means no goods filter, so a DataSet with no tables is sent.
            if (!string.IsNullOrEmpty(this.sltGoods.Text))
            {
                DataTable dtSltGoods = this.sltGoods.SelectProperties.GetSelectedDataTable(true).Copy();
                dscGoods.Tables.Add(dtSltGoods);
            }

            DataTable dtc = new DataTable("Customer");
            if (!string.IsNullOrEmpty(this.sltCustomer.Text))
            {
                DataSet dscCustomer = this.sltCustomer.GetData() as DataSet;
                // Two selection shapes are handled. In the first, one table has a customer_id row
                // with ConditionType 1, and its DATA value is looked up in Customer. In the
                // second, several tables include "__customer__$customer_id$", and that table is
                // copied. Any other shape leaves dscChannel empty.
                if (dscCustomer.Tables.Count == 1 && dscCustomer.Tables[0].Select("ID='customer_id' and ConditionType = 1 ").Length > 0)
                {

                    string customerId = ConvertService.ConvertToString(dscCustomer.Tables[0].Select("ID='customer_id'")[0]["DATA"]);

                    // Single quotes are doubled first, so an ID of A'B gives " AND Customer_ID =
                    // 'A''B' ".
                    dtc = Generic.GetTableData("Customer", "Customer_ID", string.Format(" AND Customer_ID = '{0}' ", (customerId ?? string.Empty).Replace("'", "''"))).Tables[0].Copy();

                    dscChannel = GenericCommon.GetDataTableDataSet(dtc);
                }
                else if (dscCustomer.Tables.Count > 1 && dscCustomer.Tables.Contains("__customer__$customer_id$"))
                {
                    dtc = dscCustomer.Tables["__customer__$customer_id$"].Copy();
                    dscChannel = GenericCommon.GetDataTableDataSet(dtc);
                }
            }

            this.dsData = Stock.GetCustomerStockForBarcodeExport(GlobalObject.UserID, dscGoods, dscChannel,barcodeExportGridView1.CustomerID);

            e.Value = this.dsData.Tables[0];
        }

        private void ShopStockExportForm_Load(object sender, EventArgs e)
        {
            barcodeExportGridView1.Captions = new Dictionary<string, string>
            {
                {"Goods_No","货号"},
                {"Goods_Name","货品名称"},
                {"ColorID","颜色编号"},
                {"Color","颜色说明"},
                {"Long","内长"},
                {"Size","尺码"},
                {"Quantity","数量"},
                {"Select","选择"}
            };
            barcodeExportGridView1.BillIDField = "Goods_No,ColorID,Long,Size,Quantity";
            barcodeExportGridView1.TableName = "Stock";
            barcodeExportGridView1.FormText = this.Text;
        }
    }
}
