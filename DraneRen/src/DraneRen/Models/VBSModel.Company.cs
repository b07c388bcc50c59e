using System.Collections.Generic;
using System.Linq;

namespace DraneRen.Models
{
	public partial class VBSModel
	{
		/// <summary>
		/// Name of the Visma Business company the client is connected to. An empty name means the
		/// host gave none. Connect must have run first.
		/// </summary>
		public string GetCompanyName()
		{
			return this.client.GetCompanyName();
		}

		/// <summary>
		/// Payments of one invoice, each with the invoice it pays and the invoice's order. The three
		/// voucher types say which transactions count as payments. Invoice and Order are null when
		/// the database has none, which the caller reports.
		/// </summary>
		internal IEnumerable<InvoicePayment> GetPaymentForInvoice(string invoiceNo, int paymentType1, int paymentType2, int paymentType3)
		{
			var paymenttypes = new int[] { paymentType1, paymentType2, paymentType3 };
			var payments = from p in this.framework.CustTr
						   where p.InvoNo == invoiceNo && paymenttypes.Contains(p.VoTp)
						   join i in this.framework.CustTr.Where(x => x.VoTp == (int)InvoiceTypes.Invoice) on p.InvoNo equals i.InvoNo into invoices
						   from i in invoices.DefaultIfEmpty()
						   join o in this.framework.Ord on i.OrdNo equals o.OrdNo into orders
						   from o in orders.DefaultIfEmpty()
						   select new InvoicePayment { Payment = p, Invoice = i, Order = o };
			return payments.ToArray();
		}
	}
}
