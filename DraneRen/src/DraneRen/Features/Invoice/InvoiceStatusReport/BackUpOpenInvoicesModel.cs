/*
 * Carries an organization number, an order number and three nullable dates as settable properties,
 * with no logic of its own.
 */
using System;

namespace DraneRen.Features.Invoice.InvoiceStatusReport
{
    public class BackUpOpenInvoicesModel
    {
        public string OrganizationNumber { get; set; }
        public string VendatorOrderNumber { get; set; }
        /// <summary>
        /// Each date is nullable, so an unset date stays null instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? VendatorOrderDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? PostingDate { get; set; }
    }
}
