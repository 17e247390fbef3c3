namespace Torvoza.Eip
{
    partial class ShopStockExportForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.sltCustomer = new Torvoza.Eip.Controls.ButtonEditSelect();
            this.sltGoods = new Torvoza.Controls.ButtonEditMultiSelect();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.barcodeExportGridView1 = new BarcodeExportGridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sltCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sltGoods.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.sltCustomer);
            this.groupControl1.Controls.Add(this.sltGoods);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(861, 78);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "基本条件";
            // 
            // sltCustomer
            // 
            this.sltCustomer.AllowShutOut = false;
            this.sltCustomer.Caption = null;
            this.sltCustomer.FormSelect = null;
            this.sltCustomer.IsSingleSelect = true;
            this.sltCustomer.Location = new System.Drawing.Point(377, 39);
            this.sltCustomer.Name = "sltCustomer";
            this.sltCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sltCustomer.Size = new System.Drawing.Size(220, 20);
            this.sltCustomer.TabIndex = 3;
            this.sltCustomer.ToolTip = "buttonEditSelect1";
            this.sltCustomer.ToolTipTitle = "条件";
            // 
            // sltGoods
            // 
            this.sltGoods.Caption = "选择项目";
            this.sltGoods.Location = new System.Drawing.Point(62, 39);
            this.sltGoods.Name = "sltGoods";
            this.sltGoods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sltGoods.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sltGoods.Size = new System.Drawing.Size(220, 20);
            this.sltGoods.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(317, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "渠道编号:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "货号:";
            // 
            // barcodeExportGridView1
            // 
            this.barcodeExportGridView1.BillIDField = null;
            this.barcodeExportGridView1.Captions = null;
            this.barcodeExportGridView1.CustomerID = null;
            this.barcodeExportGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barcodeExportGridView1.FormText = null;
            this.barcodeExportGridView1.Location = new System.Drawing.Point(0, 78);
            this.barcodeExportGridView1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.barcodeExportGridView1.ModuleID = null;
            this.barcodeExportGridView1.Name = "barcodeExportGridView1";
            this.barcodeExportGridView1.Size = new System.Drawing.Size(861, 581);
            this.barcodeExportGridView1.TabIndex = 3;
            this.barcodeExportGridView1.TableName = null;
            this.barcodeExportGridView1.GetDataSourceEvent += new System.EventHandler<Torvoza.Controls.CommonCustomerEventArgs>(this.barcodeExportGridView1_GetDataSourceEvent);
            this.barcodeExportGridView1.PreviewClickEvent += new System.EventHandler<Torvoza.Controls.CommonCustomerEventArgs>(this.barcodeExportGridView1_PreviewClickEvent);
            // 
            // ShopStockExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 659);
            this.Controls.Add(this.barcodeExportGridView1);
            this.Controls.Add(this.groupControl1);
            this.Name = "ShopStockExportForm";
            this.Text = "渠道库存导出";
            this.Load += new System.EventHandler(this.ShopStockExportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sltCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sltGoods.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Label label1;
        private Torvoza.Controls.ButtonEditMultiSelect sltGoods;
        private BarcodeExportGridView barcodeExportGridView1;
        private Torvoza.Eip.Controls.ButtonEditSelect sltCustomer;
    }
}
