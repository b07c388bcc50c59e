using DraneRen.DataTypes;
using DraneRen.Features.Member;
using DraneRen.Models;

namespace DraneRen.Features.Invoice.Export
{
    internal class ExportInvoiceFaultsJob : Job
    {
        public SyncInvoiceResult[] FailedInvoices { get; set; }

        /// <summary>
        /// The name carries the job date in the form "yyyy-MM-dd hhmmss", with a 12-hour clock and
        /// no AM/PM marker, so a morning and an evening run on the same day can produce the same
        /// name.
        /// </summary>
        internal string GetResultFilename()
        {
            return string.Format("FelaktigaFakturor_{0:s}.xml", Date.ToString("yyyy-MM-dd hhmmss"));
        }
    }
}
