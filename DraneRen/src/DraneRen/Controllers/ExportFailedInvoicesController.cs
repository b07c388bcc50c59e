/*
 * Writes failed invoice validations to an XML file and sends it through the base FTP upload. The
 * XML uses the same element names as a member fault file. CreateExportFile builds one element per
 * failed invoice, keyed on its customer number, with a Valideringsfel/Meddelande child for each
 * validation error. SendFiles then sends everything in Skickas.
 */
using DraneRen.Features.Invoice.Export;
using DraneRen.Helpers;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DraneRen.Controllers
{
    class ExportFailedInvoicesController : ExportController
    {
        internal void CreateExportFile(ExportInvoiceFaultsJob job, string filename)
        {
            try
            {
                // A null list is rejected before any file is written; the catch below logs it and
                // rethrows.
                if (job.FailedInvoices == null) { throw new ArgumentNullException("FailedInvoices", "FailedInvoices cannot be null."); }

                XNamespace ns = "http://download.example/kundprojekt/kund/sync/2.0/invalidmembers.xsd";
                var tagElements = from x in job.FailedInvoices
                                  select new XElement(ns + "Medlem",
                                      new XElement(ns + "Medlemsnummer", x.Invoice.Kundnr),
                                      x.ValidationErrors.Select(b => {
                                          return new XElement(new XElement(ns + "Valideringsfel",
                                              new XElement(ns + "Meddelande", b.Message)));
                                      }).ToArray()
                                      );

                // An empty list still produces a file: the root element with its Version attribute
                // and no children.
                XDocument exportDoc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement(ns + "Medlemmar",
                        new XAttribute(ns + "Version", "5"),
                        tagElements.ToArray()
                        )
                    );
                // Save replaces any existing file at the given path.
                exportDoc.Save(filename);
            }
            catch (Exception ex)
            {
                LogController.log.Debug("CreateExportFile", ex);
                throw ex;
            }
        }

        internal void SendFiles()
        {
            SendFiles(ExportController.GetFiles());
        }

        internal void MoveTempFile(string tempfile, string newname, FilesystemHelper.ExportWorkFolders exportWorkFolders)
        {
            FilesystemHelper.MoveTempFileToFolder(tempfile, newname, exportWorkFolders);
        }
    }
}
