namespace Torvoza.Eip
{
    /// <summary>
    /// The purchase bills' conditions: a date range over Purch_Date and the supplier number.
    /// </summary>
    public class PurchaseFilter : BillFilter
    {
        public PurchaseFilter()
            : base("Purch_Date")
        {
        }
    }
}
