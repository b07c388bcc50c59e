/*
 * Holds invoice status export items and filters credit notes and payments by the same test: the
 * record's invoice and order must both be present, the invoice's RCurAm must be exactly zero and
 * the order's Inf3 must have text. SetCredits and SetPayments each rebuild their list from scratch
 * on every call.
 */
using System.Collections.Generic;
using System.Linq;
using DraneRen.Helpers;
using DraneRen.Models;
using static DraneRen.Models.VBSModel;

namespace DraneRen.Features.Invoice
{
    internal class InvoiceStatusSelectionHelper
    {
        /// <summary>
        /// Indstilling værdi som angiver maximum beløb hvorved differencen autoskrives.
        /// </summary>
        static decimal MaxAmountWhenToWriteOff;

        /// <summary>
        /// Null until SetCredits runs.
        /// </summary>
        List<InvoiceCredit> CreditNotes;
        List<InvoicePayment> Payments;
        #region Properties
        internal List<ExportInvoiceStatusModel> Items { get; set; }
        public InvoiceStatusSelectionHelper()
        {
            Items = new List<ExportInvoiceStatusModel>();
        }
        #endregion

        #region Private

        private ExportInvoiceStatusModel GetItem(string invoiceno)
        {
            // Matches on the string form of InvoiceNo; if several items match, the first in list
            // order is returned, and no match gives null.
            var models = Items.Where(x => x.InvoiceNo.ToString() == invoiceno);
            if (models.Any())
            {
                return models.First();
            }
            return null;
        }
        #endregion
        #region Internal

        internal void SetCredits(InvoiceCredit[] credits)
        {
            CreditNotes = new List<InvoiceCredit>();
            // A null credits array throws here; an empty one leaves CreditNotes empty but not
            // null.
            foreach (var credit in credits)
            {
                if (credit.Invoice != null
                    && credit.Order != null
                    && credit.Invoice.RCurAm == 0M
                    && !string.IsNullOrEmpty(credit.Order.Inf3))
                {
                    CreditNotes.Add(credit);
                }
            }
        }

        internal void SetPayments(InvoicePayment[] pays)
        {
            Payments = new List<InvoicePayment>();
            // Same as SetCredits: a null array throws and an empty one gives an empty list.
            foreach (var payment in pays)
            {
                if (payment.Invoice != null
                    && payment.Order != null
                    && payment.Invoice.RCurAm == 0M
                    && !string.IsNullOrEmpty(payment.Order.Inf3))
                {
                    Payments.Add(payment);
                }
            }
        }

        #endregion
    }
}
