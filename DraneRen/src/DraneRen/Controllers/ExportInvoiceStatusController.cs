/*
 * Builds the invoice status export. GetInvoices fetches the rows for a date through the located
 * service. CreateExportFile maps each row to one pipe-delimited line and writes all lines to a
 * file, which the base class then sends from Skickas over FTP.
 */
using DraneRen.DataTypes;
using DraneRen.Features.Invoice.InvoiceStatusReport;
using DraneRen.Helpers;
using DraneRen.Models;
using DraneRen.Utils;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace DraneRen.Controllers
{
    class ExportInvoiceStatusController : ExportController
    {
        /// <summary>
        /// One output line, whose values sit at fixed positions in a 107-field pipe-delimited
        /// record.
        /// </summary>
        internal class Invrow
        {
            public string InvoiceNo { get; set; }
            public string CustomerNo { get; set; }
            public string VendatorOrderNo { get; set; }
            public string InvoiceDate { get; set; }
            public string PayDate { get; set; }
            public string PayStatus { get; set; }

            public override string ToString()
            {
                // Unassigned positions stay null, and string.Join writes them as empty text, so
                // every line has 106 separators. Position 37 holds the same constant on every
                // line.
                string[] vals = new string[107];
                vals[3] = CustomerNo;
                vals[37] = "890510";
                vals[52] = InvoiceNo;
                vals[53] = InvoiceDate;
                vals[63] = VendatorOrderNo;
                vals[64] = PayStatus;
                vals[65] = PayDate;
                vals[66] = FormatDecimal(Amount);
                vals[70] = VendatorOrderDate;

                return string.Join("|", vals);
            }

            public string InbetDatum { get; set; }

            public string VendatorOrderDate { get; set; }

            public decimal Amount { get; set; }

            /// <summary>
            /// Formats with a comma as decimal separator, two decimals and no grouping, so 1234.5
            /// becomes "1234,50".
            /// </summary>
            string FormatDecimal(decimal d)
            {
                System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo )System.Globalization.CultureInfo.InvariantCulture.Clone();
                ci.NumberFormat.NumberDecimalSeparator = ",";
                ci.NumberFormat.NumberDecimalDigits = 2;
                ci.NumberFormat.NumberGroupSeparator = "";
                return d.ToString("N2",ci);
            }
        }

        internal void CreateExportFile(ExportInvoiceStatusJob job, string filename)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Produces one line per item in Items. A null Items throws here; the catch logs
                // the error and rethrows it.
                foreach (var inv in job.Items.Select(MapToInvrow))
                {
                    sb.AppendLine(inv.ToString());
                }
                // Writes the whole text at once and replaces any existing file; with no items the
                // file is empty.
                File.WriteAllText(filename, sb.ToString());

            }
            catch (Exception ex)
            {
                LogController.log.Debug("CreateExportFile", ex);
                throw ex;
            }
        }

        private Invrow MapToInvrow(ExportInvoiceStatusModel x)
        {
            // InvoiceNo and CustNo are converted to text; the other fields are copied unchanged,
            // with Status going to PayStatus.
            return new Invrow
            {
                PayDate= x.PayDate,
                PayStatus= x.Status,
                InvoiceNo= x.InvoiceNo.ToString(),
                InvoiceDate=x.Invoicedate,
                CustomerNo= x.CustNo.ToString(),
                VendatorOrderNo= x.VendatorOrderNo,
                VendatorOrderDate=x.VendatorOrderDate,
                Amount= x.Amount
            };
        }

        internal void SendFiles()
        {
            SendFiles(ExportController.GetFiles());
        }

        internal void MoveTempFile(string tempfile, string newname, FilesystemHelper.ExportWorkFolders exportWorkFolders)
        {
            FilesystemHelper.MoveTempFileToFolder(tempfile, newname, exportWorkFolders);
        }

        internal ExportInvoiceStatusModel[] GetInvoices(DateTime dt)
        {
            var service = ServiceLocator.GetService<ExportInvoiceStatusService>();
            var invoices = service.GetExportInvoiceStatusModel(dt);
            // Works in two steps: the service first selects the status models for the date, then
            // resolves their status into the returned array.
            return service.GetInvoiceStatus(invoices);
        }
    }
}
