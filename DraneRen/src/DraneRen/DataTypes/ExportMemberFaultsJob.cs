using DraneRen.Features.Member;
using DraneRen.Models;

namespace DraneRen.DataTypes
{
    internal class ExportMemberFaultsJob : Job
    {
        public SyncCustomerResult[] FailedMembers { get; set; }

        /// <summary>
        /// Uses the job Date in the 24-hour "yyyy-MM-dd HHmmss" form.
        /// </summary>
        internal string GetResultFilename()
        {
            return string.Format("FelaktigaMedlemmar_{0:s}.xml", Date.ToString("yyyy-MM-dd HHmmss"));
        }
    }
}
