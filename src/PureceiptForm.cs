namespace Torvoza.Eip
{
    /// <summary>
    /// The goods receipt bill; its Name is the bill table that BillListController reports on.
    /// </summary>
    public class PureceiptForm : Torvoza.Controls.Form
    {
        public PureceiptForm()
        {
            Name = "Pureceipt";
        }
    }
}
