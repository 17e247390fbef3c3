namespace Torvoza.Eip
{
    /// <summary>
    /// The goods receipts' conditions: a date range over Receipt_Date and the supplier number.
    /// </summary>
    public class PureceiptFilter : BillFilter
    {
        public PureceiptFilter()
            : base("Receipt_Date")
        {
        }
    }
}
