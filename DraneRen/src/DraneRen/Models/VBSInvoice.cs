/*
 * Describes an invoice in the shape used for order lines, with article and text rows under a
 * common base. On every set, row descriptions and product numbers pass through
 * FieldLengthHelper.TrimToSize with the OrdLnFieldLengthHelper limit, so the stored values are
 * whatever that helper returns. GetArticleNumbers collects the product numbers an invoice refers
 * to.
 */
using BELNOLIO.VismaBusiness.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace DraneRen.Models
{
    public class VBSInvoice
    {

        internal IList<VBSInvoiceRow> Items { get; set; }

        internal abstract class VBSInvoiceRow
        {
            private string text;

            public string Descr
            {
                get
                {
                    return text;
                }
                set
                {
                    text =FieldLengthHelper.TrimToSize(value, OrdLnFieldLengthHelper.Descr);
                }
            }
        }

        internal class VBSInvoiceArticleRow : VBSInvoiceRow
        {
            private string artno;

            public string ProdNo {
                get {
                    return artno;
                }
                set {
                    artno =FieldLengthHelper.TrimToSize(value, OrdLnFieldLengthHelper.ProdNo);
                }
            }
            public decimal PriceEach { get; set; }
            public decimal Quantity { get; set; }
        }

        internal class VBSInvoiceTextRow : VBSInvoiceRow
        {
        }

        internal class InvoiceValidationErrors
        {
            public string Message { get; set; }
        }

        public VBSInvoice()
        {
            Items = new List<VBSInvoiceRow>();
        }

        internal string[] GetArticleNumbers()
        {
            // A null or empty list gives an empty array rather than null.
            if (Items == null || Items.Count == 0)
            {
                return new string[0];
            }
            // Text rows are skipped and repeats are removed with case-sensitive comparison, so
            // rows A, B, A give two numbers, while a and A stay separate.
            return Items.Where(x => x is VBSInvoiceArticleRow).Select(x => ((VBSInvoiceArticleRow)x).ProdNo).Distinct().ToArray();
        }

        public string MembershipNumber { get; set; }

        public string KundReferens { get; set; }
        public string VendatorSaljare { get; set; } 
        public string VendatorOrdernr { get; set; }
        public string Medlemstart { get; set; }
        public string Medlemslut { get; set; }
        public string VendatorOrderDatum { get; set; }
        public string EpostFaktura { get; set; }
        public string Title { get; private set; }
        public int R4 { get; set; }
        public long Group1 { get; set; }
    }
}
