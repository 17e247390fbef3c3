namespace Torvoza.Eip
{
    /// <summary>
    /// The purchase bill; its Name is the bill table that BillListController reports on.
    /// </summary>
    public class PurchaseForm : Torvoza.Controls.Form
    {
        public PurchaseForm()
        {
            Name = "Purchase";
        }
    }
}
