/*
 * Holds one invoice's export data and turns its payment state into a one-letter status code
 * through GetStatus, which the Status property calls on every read.
 */
using System;

namespace DraneRen.Models
{
    internal class ExportInvoiceStatusModel
    {
        public ExportInvoiceStatusModel()
        {
            Amount = Decimal.Zero;
        }

        public string InvoiceNo { get; set; }
        public string CustNo { get; set; }

        public string VendatorOrderNo { get; set; }

        public InvoiceStates InvoiceState { get; set; }

        public string PayDate { get; set; }
        public string Invoicedate { get; set; }
        public string VendatorOrderDate { get; set; }

        public enum InvoiceStates
        {
            Unknown,
            Avskriven,
            Betald
        }

        /// <summary>
        /// Unknown maps to an empty string, Avskriven to A and Betald to B. An integer cast to
        /// InvoiceStates outside these three reaches the default branch and throws
        /// NotImplementedException, so reading Status can throw.
        /// </summary>
        internal static string GetStatus(InvoiceStates state)
        {
            switch (state)
            {
                case InvoiceStates.Unknown:
                    return string.Empty;
                case InvoiceStates.Avskriven:
                    return "A";
                case InvoiceStates.Betald:
                    return "B";
                default:
                    throw new NotImplementedException("GetStatus for InvoiceState is not implemented for " + state.ToString());
            }
        }

        public string Status
        {
            get
            {
                return GetStatus(InvoiceState);
            }
        }

        public decimal Amount { get; set; }
    }
}
