/*
 * Builds the shop-stock export plugin form: layout first, then the grid's module ID, then picker
 * setup.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Torvoza.Controls;
using Torvoza.Common;
using Torvoza.Eip;
using Torvoza.Eip.Controls;
using Torvoza.Fgs.Agent;
using PluginManager;

namespace Torvoza.Eip
{
    public partial class ShopStockExportForm : Torvoza.Controls.Form, IPlugin
    {
        public ShopStockExportForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This must follow InitializeComponent, which sets ModuleID to null.
            barcodeExportGridView1.ModuleID = "ShopStockBarcodeExport";

            this.InitControl();
        }
    }
}
