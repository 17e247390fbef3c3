/*
 * Works like the shop-stock handlers but filters by warehouse. GetDataSourceEvent gathers the
 * goods and warehouse selections for Stock.GetWarehouseStockForBarcodeExport, and
 * PreviewClickEvent swaps the grid's DataSet for Stock.ExportStockBarcodeDetail output. Both calls
 * carry the user ID and the grid's CustomerID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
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
    public partial class WareStockExportForm
    {
        /// <summary>
        /// Both pickers are set up by shared helpers with the same arguments.
        /// </summary>
        private void InitControl()
        {
            BusinessControlComm.InitGoodsMultiSelectControl(sltGoods, false, null,true);
            BusinessControlComm.InitWarehouseMultiSelectControl(sltWarehouse, false, null, true);
        }

        private void barcodeExportGridView1_PreviewClickEvent(object sender, CommonCustomerEventArgs e)
        {
            e.Value = Stock.ExportStockBarcodeDetail(e.Value as DataSet, GlobalObject.UserID, barcodeExportGridView1.CustomerID);
        }

        private DataSet dsData = null;

        private void barcodeExportGridView1_GetDataSourceEvent(object sender, CommonCustomerEventArgs e)
        {
            DataSet dscGoods = new DataSet();
            DataSet dscWarehouse = new DataSet();

            if (!string.IsNullOrEmpty(this.sltGoods.Text))
            {
                DataTable dtSltGoods = this.sltGoods.SelectProperties.GetSelectedDataTable(true).Copy();
                dscGoods.Tables.Add(dtSltGoods);
            }

            // As with goods, empty text sends an empty DataSet. Otherwise a copy of the selected
            // rows is added, which keeps the picker's own table out of this DataSet.
            if (!string.IsNullOrEmpty(this.sltWarehouse.Text))
            {
                DataTable dtSltWarehouse = this.sltWarehouse.SelectProperties.GetSelectedDataTable(true).Copy();
                dscWarehouse.Tables.Add(dtSltWarehouse);
            }

            this.dsData = Stock.GetWarehouseStockForBarcodeExport(GlobalObject.UserID, dscGoods, dscWarehouse,barcodeExportGridView1.CustomerID);

            e.Value = this.dsData.Tables[0];
        }

        private void WareStockExportForm_Load(object sender, EventArgs e)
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
            // The five comma-separated key columns each also have a caption above.
            barcodeExportGridView1.BillIDField = "Goods_No,ColorID,Long,Size,Quantity";
            barcodeExportGridView1.TableName = "Stock";
            barcodeExportGridView1.FormText = this.Text;
        }
    }
}
