using DraneRen.DataTypes;
using DraneRen.Features.Member;
using DraneRen.Models;

namespace DraneRen.Features.Invoice.Export
{
    internal class ExportInvoiceFaultsJob : Job
    {
        public SyncInvoiceResult[] FailedInvoices { get; set; }

        /// <summary>
        /// The name carries the job date in the form "yyyy-MM-dd HHmmss", with a 24-hour clock.
        /// </summary>
        internal string GetResultFilename()
        {
            return string.Format("FelaktigaFakturor_{0:s}.xml", Date.ToString("yyyy-MM-dd HHmmss"));
        }
    }
}
