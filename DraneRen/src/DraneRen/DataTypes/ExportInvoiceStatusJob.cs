using DraneRen.Controllers;
using DraneRen.Features.Invoice.InvoiceStatusReport;
using DraneRen.Models;
using System;
using System.Collections.Generic;

namespace DraneRen.DataTypes
{
    internal class ExportInvoiceStatusJob : Job

    {
        public IList<ExportInvoiceStatusModel> Items { get; set; }

        /// <summary>
        /// Each call increments the persisted counter and saves settings, so calling this twice for
        /// one job yields two different names and uses up two numbers.
        /// </summary>
        internal string GetResultFilename()
        {
            long counter=Globals.Instance.Settings.Counter++;
            Globals.Instance.Save();
            // The time part uses "HH", a 24-hour clock; the trailing counter is what keeps names
            // unique across runs. Example: "Fakturastatus_20240105_151500_42.csv".
            return string.Format("Fakturastatus_{0:s}_{1}.csv", DateTime.Now.ToString("yyyyMMdd_HHmmss"), counter);
        }
    }
}
