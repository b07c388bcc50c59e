using DraneRen.Features.Member;
using DraneRen.Models;

namespace DraneRen.DataTypes
{
    internal class ExportMemberFaultsJob : Job
    {
        public SyncCustomerResult[] FailedMembers { get; set; }

        /// <summary>
        /// Uses the job Date in the same 12-hour "yyyy-MM-dd hhmmss" form, so two runs twelve hours
        /// apart on the same day give the same name.
        /// </summary>
        internal string GetResultFilename()
        {
            return string.Format("FelaktigaMedlemmar_{0:s}.xml", Date.ToString("yyyy-MM-dd hhmmss"));
        }
    }
}
