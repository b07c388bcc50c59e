/*
 * Coordinates the program's batch jobs: member and invoice imports, an invoice status export over
 * FTP, and bulk cancellation of invoices through the VBS model. Imports hand the job to a feature
 * controller, run it and return its per-item results. Member import also writes failed validations
 * to an XML file and sends it. Exports follow a fixed order: build an FTP putter from the global
 * put settings plus a subfolder, write the file, move it into the Skickas work folder, then send
 * everything in that folder. Progress and errors go through the shared LogController instance.
 */
using System.Linq;
using BELNOLIO.Helpers.FTP;
using DraneRen.DataTypes;
using DraneRen.DataTypes.Exporters;
using DraneRen.Features.Invoice.Export;
using DraneRen.Features.Invoice.Import;
using DraneRen.Features.Member;
using DraneRen.Helpers;
using DraneRen.Models;
using System;
using System.IO;
using BELNOLIO.Utils;
using DraneRen.Features.Invoice.InvoiceStatusReport;
using static DraneRen.Models.VBSModel;

namespace DraneRen.Controllers
{
    /// <summary>
    /// Handles commands from the application
    /// </summary>
    public class ApplicationController
   {
        /// <summary>
        /// Static, so every instance shares one flag, read and written through DisableGui.
        /// </summary>
        private static bool suppressGui;
        
        public static bool DisableGui
        {
            get { return suppressGui; }
            set { suppressGui = value; }
        }

        public static void InitApplication()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationController()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ApplicationController()
        {
        }

        /// <summary>
        /// Sends job from GUI to import controller
        /// </summary>
        /// <param name="job">Job</param>
        /// <returns>Importresult</returns>
        internal SyncCustomerResult[] ImportMembers(ImportMembersJob job, ExportMemberFaultsJob efj, bool fullMemberImport)
        {
            // The job name is set to the members FTP folder name before the job is handed to the
            // import controller.
            job.JobName = Defs.GetFtpFolderName(Defs.FtpFolders.Members);
            var controller = new ImportMemberController(job, fullMemberImport);
            controller.SetJob(job);
            controller.RunImportJob();
            var result = controller.Results.ToArray();
            var failedValidations = controller.GetFailedValidations();
            // With no failed validations the method returns here, and no fault file is written or
            // sent; otherwise the same results are returned once the fault file has been handled.
            if (failedValidations.Count() == 0) return result;

            LogController.Instance.AddEvent("Skickar felaktiga medlemmar");

            var exporter = new ExportFailedMembersController();
            var cput = new FtpPutHelper();
            // The global put settings are cloned and the member-errors folder name is appended to
            // the clone's path, so this putter targets that subfolder.
            cput.Settings = (FtpPutSettings)Globals.Instance.Settings.FtpPutSettings.Clone();
            cput.Settings.Path = cput.Settings.Path + Defs.GetFtpFolderName(Defs.FtpFolders.MembersErrors);
            exporter.SetPutter(cput);
            LogController.Instance.NewMessage("Skapar fil med felaktiga poster");
            efj.FailedMembers = failedValidations;
            // The fault file is written under res.Filename and moved into Skickas under its result
            // name inside the using block, before the resource is disposed.
            using (FileResource res = new FileResource())
            {
                exporter.CreateExportFile(efj, res.Filename);
                exporter.MoveTempFile(res.Filename, efj.GetResultFilename(), FilesystemHelper.ExportWorkFolders.Skickas);
            }

            // A failure while sending is only logged, so the import results are still returned to
            // the caller.
            try
            {
                LogController.Instance.NewMessage("Skickar filer");
                exporter.SendFiles();
            }
            catch (Exception exc)
            {
                LogController.Instance.NewMessage("Fel uppstod när filer skulle skickas: " + exc.Message);
            }

            return result;
        }

        internal SyncInvoiceResult[] ImportInvoices(ImportInvoiceJob job, bool fullImport)
        {
            job.JobName = Defs.GetFtpFolderName(Defs.FtpFolders.Invoices);
            var controller = new ImportInvoiceController(job, fullImport);
            controller.SetJob(job);
            controller.RunImportJob();
            // Unlike member import, invoice import sends no fault file; the results are returned
            // exactly as the controller produced them.
            return controller.Results.ToArray();
        }

        internal void ExportInvoiceStatus(DateTime dt)
        {
            ExportInvoiceStatusController exporter = new ExportInvoiceStatusController();
            // newJob
            ExportInvoiceStatusJob newJob = new ExportInvoiceStatusJob();
            // Serves as the job name and, through SetWorkFolder, as the name of the local work
            // folder.
            newJob.JobName = "Fakturastatus";

            // job initierat
            LogController.Instance.AddEvent("Hämtar fakturastatus");

            var cput = new FtpPutHelper();
            cput.Settings = (FtpPutSettings)Globals.Instance.Settings.FtpPutSettings.Clone();
            // Appends the invoice status folder name to the cloned FTP path.
            cput.Settings.Path = cput.Settings.Path + Defs.GetFtpFolderName(Defs.FtpFolders.InvoiceStatus);
            exporter.SetPutter(cput);
            exporter.SetWorkFolder(newJob.JobName);

            // hämta data från vbs
            var data = exporter.GetInvoices(dt);
            newJob.Items = data;

            LogController.Instance.NewMessage("Skapar fil med fakturastatusposter");
            // skapa fil och skicka
            using (FileResource res = new FileResource())
            {
                exporter.CreateExportFile(newJob, res.Filename);
                // GetResultFilename increments and saves the global counter, so each call yields a
                // new file name.
                exporter.MoveTempFile(res.Filename, newJob.GetResultFilename(), FilesystemHelper.ExportWorkFolders.Skickas);
            }

            // The base SendFiles logs its own failures, so this catch mainly sees errors from
            // listing the Skickas folder, such as a missing directory. Every file in that folder
            // is sent, not only the one just created.
            try
            {
                exporter.SendFiles();
            }
            catch (Exception exc)
            {
                LogController.Instance.NewMessage("Fel uppstod när filer skulle skickas: " + exc.Message);
            }
        }

        internal void CancelInvoices(DateTime dateTime)
        {
            using (var vbsModel = new VBSModel())
            {
                LogController.Instance.ProgressStatusEvent("Ansluter");
                vbsModel.Connect(Globals.Instance.GetVBConnectionSettings());
                // The company name acts as a connectivity check: a null or empty name stops the
                // run with an exception before any invoice is touched.
                string result = vbsModel.GetCompanyName();
                if (string.IsNullOrEmpty(result))
                    throw new Exception("Fick inget företagsnamn, är VBS Services Host igång?");
                LogController.Instance.ProgressStatusEvent("Hämtar urval av fakturor för makulering");
                // Fetches from the model the cancellable invoices for the given date.
                var invoices = vbsModel.GetCancellableInvoices(dateTime);
                LogController.Instance.NewMessage("Makulerar fakturor");
                // Sets the progress total to the invoice count; the step in finally advances it
                // once per invoice, whether or not the cancellation succeeds.
                LogController.Instance.ProgressEventBegin(invoices.Count());
                foreach (CancellableInvoice invoice in invoices)
                {
                    // A failed cancellation is logged with its invoice number, and the loop
                    // carries on with the next invoice.
                    try
                    {
                        vbsModel.CancelInvoice(invoice);
                    }
                    catch (Exception exc)
                    {
                        LogController.Instance.ItemError($"Misslyckades med makulering av faktura: {invoice.InvoiceNo}", exc);
                    }

                    finally
                    {
                        LogController.Instance.ProgressEventStep(1);
                    }
                }
            }
        }
    }
}
