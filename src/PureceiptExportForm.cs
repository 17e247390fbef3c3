/*
 * A plugin form for exporting incoming goods receipts as barcodes. It uses the same filter and
 * grid layout as the purchase export, and the grid calls back for data and for preview. Receipts
 * carry a goods-detail ID field as well as the bill ID. When the grid is set to sort by the bill's
 * goods list, the preview handler adds that field to the OutItem table before the agent builds the
 * barcode detail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PluginManager;
using Torvoza.Controls;

namespace Torvoza.Eip
{
    public class PureceiptExportForm : Torvoza.Controls.Form, IPlugin
    {
        /// <summary>
        /// The goods-detail column name, shared by the grid's BillGoodsIDField and the extra
        /// OutItem row added on preview.
        /// </summary>
        protected const string GoodsDetailID = "PureceiptGoodsID";
        public PureceiptExportForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the designer code sets the grid's BillIDField
            // and ModuleID to null.
            barcodeExportGridView1.BillIDField = "PureceiptID";
            barcodeExportGridView1.BillGoodsIDField = GoodsDetailID;
            barcodeExportGridView1.ModuleID = "WareReceiveBarcodeExport";
        }

        private void barcodeExportGridView1_PreviewClickEvent(object sender, CommonCustomerEventArgs e)
        {
            DataSet dsSource = (DataSet)e.Value;
            // Only when sorting by the goods list is the detail ID field added. Otherwise the data
            // set goes to the agent unchanged.
            if (barcodeExportGridView1.SortByBillGoodsList)
            {
                // The string array becomes the row's item array, so the first column gets the
                // field name and the second its caption. This expects OutItem to have at least two
                // columns.
                dsSource.Tables["OutItem"].Rows.Add(new[] { GoodsDetailID, "货号序列" });
            }
            // Replaces the grid's DataSet with the receipt agent's barcode detail for the selected
            // customer.
            e.Value = Fgs.Agent.WarePuReceipt.ExportBarcodeDetail(dsSource, barcodeExportGridView1.CustomerID);
        }

        private void barcodeExportGridView1_GetDataSourceEvent(object sender, CommonCustomerEventArgs e)
        {
            BillListController ctrl = new BillListController();
            ctrl.Bill = new PureceiptForm();

            // Loads every receipt report row matching the filter, using a new controller bound to
            // a receipt bill form.
            DataTable dtSource = ctrl.GetReportAllData(filter1.GetFilter());
            e.Value = dtSource;
        }

        private void PureceiptExportForm_Load(object sender, EventArgs e)
        {
            barcodeExportGridView1.Captions = new Dictionary<string, string>
                                                   {
                                                       {"PureceiptID", "单号"},
                                                       {"Receipt_Date", "日期"},
                                                       {"Posted", "审核"},
                                                       {"Warehouse_No", "仓库编号"},
                                                       {"Warehouse_Na", "仓库名称"},
                                                       {"Supply_No", "供应商编号"},
                                                       {"Supply_Abv", "供应商简称"},
                                                       {"Manual_ID", "手工单号"},
                                                       {"Quantity", "数量"},
                                                       {"Remark", "备注"},
                                                       {"Operator", "制单人"},
                                                       {"PostUser", "审核人"},
                                                       {"Select", "选择"}
                                                   };
            // Repeats the constructor's field settings and adds the table name, captions source
            // and form title. The title comes from Text as set by the designer.
            barcodeExportGridView1.BillIDField = "PureceiptID";
            barcodeExportGridView1.BillGoodsIDField = GoodsDetailID;
            barcodeExportGridView1.TableName = "Pureceipt";
            barcodeExportGridView1.FormText = Text;

            // Must run in Load, before the grid's data source event calls filter1.GetFilter.
            filter1.Initialize();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            barcodeExportGridView1 = new BarcodeExportGridView();
            filter1 = new PureceiptFilter();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (layoutControlItem2)).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(barcodeExportGridView1);
            layoutControl1.Controls.Add(filter1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(785, 489);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // barcodeExportGridView1
            // 
            barcodeExportGridView1.BillIDField = null;
            barcodeExportGridView1.Captions = null;
            barcodeExportGridView1.CustomerID = null;
            barcodeExportGridView1.FormText = null;
            barcodeExportGridView1.Location = new Point(12, 139);
            barcodeExportGridView1.LookAndFeel.UseDefaultLookAndFeel = false;
            barcodeExportGridView1.ModuleID = null;
            barcodeExportGridView1.Name = "barcodeExportGridView1";
            barcodeExportGridView1.Size = new Size(761, 338);
            barcodeExportGridView1.TabIndex = 48;
            barcodeExportGridView1.TableName = null;
            barcodeExportGridView1.GetDataSourceEvent += new EventHandler<CommonCustomerEventArgs>(barcodeExportGridView1_GetDataSourceEvent);
            barcodeExportGridView1.PreviewClickEvent += new EventHandler<CommonCustomerEventArgs>(barcodeExportGridView1_PreviewClickEvent);
            // 
            // filter1
            // 
            filter1.EnableIXtraResizeableControlInterfaceProxy = false;
            filter1.FilterData = null;
            filter1.Location = new Point(12, 12);
            filter1.ModuleID = null;
            filter1.Name = "filter1";
            filter1.Size = new Size(761, 123);
            filter1.TabIndex = 47;
            filter1.UserID = null;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(785, 489);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = filter1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.MaxSize = new Size(0, 127);
            layoutControlItem1.MinSize = new Size(5, 127);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(765, 127);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = barcodeExportGridView1;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new Point(0, 127);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(765, 342);
            layoutControlItem2.Text = "layoutControlItem2";
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // PureceiptExportForm
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(785, 489);
            Controls.Add(layoutControl1);
            Name = "PureceiptExportForm";
            Text = "厂家来货条码导出";
            Load += new EventHandler(PureceiptExportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (layoutControlItem2)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Designer-created controls. The layout control fills the form, and its root group stacks
        /// a fixed-height filter item above the grid item.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private BarcodeExportGridView barcodeExportGridView1;
        private PureceiptFilter filter1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private IContainer components = null;
    }
}
