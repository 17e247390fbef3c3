/*
 * A plugin form for exporting purchase bills as barcodes. A filter control at the top and a
 * barcode export grid below are stacked in a DevExpress layout. The grid drives the work through
 * two events. When it needs rows it raises GetDataSourceEvent, and the handler loads all purchase
 * bills matching the filter's current criteria. When the user previews, the grid passes a DataSet
 * through PreviewClickEvent, and the handler swaps it for the barcode detail built by the agent.
 * The grid's field names, captions and table name are set in the Load handler, after the designer
 * code has reset them to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Torvoza.Controls;
using Torvoza.Fgs.Agent;
using PluginManager;

namespace Torvoza.Eip
{
    /// <summary>
    /// Exposed as a plugin through IPlugin, which it implements with no members of its own shown
    /// here.
    /// </summary>
    public class PurchaseExportForm : Torvoza.Controls.Form, IPlugin
    {
        private PurchaseFilter purchaseFilter1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private BarcodeExportGridView barcodeExportGridView1;
        private LayoutControlItem layoutControlItem2;
        private IContainer components = null;

        public PurchaseExportForm()
        {
            InitializeComponent();
            // Assigned after InitializeComponent so that no later designer setting replaces it.
            barcodeExportGridView1.ModuleID = "PurchaseBarcodeExport";
        }

        private void PurchaseExportForm_Load(object sender, EventArgs e)
        {
            // Maps data column names to the Chinese captions the grid shows, including the Select
            // checkbox column.
            barcodeExportGridView1.Captions = new Dictionary<string, string>
                                                   {
                                                       {"Purchase_ID", "单号"},
                                                       {"Purch_Date", "日期"},
                                                       {"Posted", "审核"},
                                                       {"Supply_No", "供应商编号"},
                                                       {"Supply_Abv", "供应商简称"},
                                                       {"Company_ID", "公司编号"},
                                                       {"Company_Abv", "公司简称"},
                                                       {"Manual_ID", "手工单号"},
                                                       {"Quantity", "数量"},
                                                       {"Remark", "备注"},
                                                       {"DpAmount", "吊牌金额"},
                                                       {"Amount", "采购金额"},
                                                       {"Kind", "性质"},
                                                       {"Operator", "制单人"},
                                                       {"PostUser", "审核人"},
													   {"Select", "选择"}
                                                   };
            // These values replace the nulls set in InitializeComponent. FormText copies the
            // form's Text, which the designer has already set by the time Load runs.
            barcodeExportGridView1.BillIDField = "Purchase_ID";
            barcodeExportGridView1.TableName = "Purchase";
            barcodeExportGridView1.FormText = Text;

            // Prepares the filter before the grid asks for data, since GetFilter is read in the
            // data source handler.
            purchaseFilter1.Initialize();
        }

        private void barcodeExportGridView1_GetDataSourceEvent(object sender, CommonCustomerEventArgs e)
        {
            // Each request builds a fresh controller bound to a purchase bill form, so no list
            // state is kept between loads.
            BillListController ctrl = new BillListController();
            ctrl.Bill = new PurchaseForm();

            // The grid's data source is the full report data for the current filter, not a page of
            // it.
            DataTable dtSource = ctrl.GetReportAllData(purchaseFilter1.GetFilter());
            e.Value = dtSource;
        }

        private void barcodeExportGridView1_PreviewClickEvent(object sender, CommonCustomerEventArgs e)
        {
            // The incoming e.Value must be a DataSet. It is replaced by the agent's barcode detail
            // for the customer chosen in the grid.
            e.Value = Fgs.Agent.Purchase.ExportBarcodeDetail((DataSet)e.Value, barcodeExportGridView1.CustomerID);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal. The base class disposes
            // the child controls.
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
            purchaseFilter1 = new PurchaseFilter();
            layoutControl1 = new LayoutControl();
            barcodeExportGridView1 = new BarcodeExportGridView();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            SuspendLayout();
            // 
            // purchaseFilter1
            // 
            purchaseFilter1.dtFilter = null;
            purchaseFilter1.EnableIXtraResizeableControlInterfaceProxy = false;
            purchaseFilter1.FilterData = null;
            purchaseFilter1.Location = new Point(12, 12);
            purchaseFilter1.LookAndFeel.UseDefaultLookAndFeel = false;
            purchaseFilter1.ModuleID = null;
            purchaseFilter1.Name = "purchaseFilter1";
            purchaseFilter1.Size = new Size(788, 100);
            purchaseFilter1.TabIndex = 0;
            purchaseFilter1.UserID = null;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(barcodeExportGridView1);
            layoutControl1.Controls.Add(purchaseFilter1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(812, 453);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // barcodeExportGridView1
            // 
            barcodeExportGridView1.BillIDField = null;
            barcodeExportGridView1.Captions = null;
            barcodeExportGridView1.CustomerID = null;
            barcodeExportGridView1.FormText = null;
            barcodeExportGridView1.Location = new Point(12, 98);
            barcodeExportGridView1.LookAndFeel.UseDefaultLookAndFeel = false;
            barcodeExportGridView1.Name = "barcodeExportGridView1";
            barcodeExportGridView1.Size = new Size(788, 343);
            barcodeExportGridView1.TabIndex = 4;
            barcodeExportGridView1.TableName = null;
            barcodeExportGridView1.GetDataSourceEvent += new EventHandler<CommonCustomerEventArgs>(barcodeExportGridView1_GetDataSourceEvent);
            barcodeExportGridView1.PreviewClickEvent += new EventHandler<CommonCustomerEventArgs>(barcodeExportGridView1_PreviewClickEvent);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem2 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new Size(812, 453);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = purchaseFilter1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.MaxSize = new Size(0, 104);
            layoutControlItem1.MinSize = new Size(5, 104);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(792, 86);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = barcodeExportGridView1;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new Point(0, 86);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(792, 347);
            layoutControlItem2.Text = "layoutControlItem2";
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // PurchaseExportForm
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(812, 453);
            Controls.Add(layoutControl1);
            Name = "PurchaseExportForm";
            Text = "采购单条码导出";
            Load += new EventHandler(PurchaseExportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
