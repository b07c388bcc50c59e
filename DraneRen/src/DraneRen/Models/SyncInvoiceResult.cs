/*
 * Carries the outcome of syncing one invoice: result, message, both invoice forms and any
 * validation errors.
 */
using System;

namespace DraneRen.Models
{
	class SyncInvoiceResult
	{
		public String Message { get; set; }
		public SyncResults Result { get; set; }
		public InvoiceModel Invoice { get; set; }
		public VBSInvoice VbsInvoice { get; set; }
		public VBSInvoice.InvoiceValidationErrors[] ValidationErrors { get; set; }
	}
}
