/*
 * Holds the quantity for one line of one order, keyed by order number and line number.
 */
namespace DraneRen.Models
{
    class InvertOrderRows
    {
        internal long OrderNo { get; set; }

        public long LineNo { get; set; }

        public decimal Quantity { get; set; }
    }
}
