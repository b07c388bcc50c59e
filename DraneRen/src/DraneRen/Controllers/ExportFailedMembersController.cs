/*
 * Writes members that failed validation to an XML file and passes export files on to the inherited
 * send and move helpers. CreateExportFile builds one Medlem element per failed member, holding its
 * member number and one Valideringsfel per validation error, under a Medlemmar root, then saves
 * the document to the given file name.
 */
using DraneRen.DataTypes;
using DraneRen.Helpers;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DraneRen.Controllers
{
    internal class ExportFailedMembersController : ExportController
    {
        internal void CreateExportFile(ExportMemberFaultsJob job, string filename)
        {
            try
            {
                // A null member list is rejected before any XML is built; like every failure in
                // this method, it is logged at debug level and rethrown to the caller.
                if (job.FailedMembers == null)
                {
                    throw new ArgumentNullException("FailedMembers", "FailedMembers cannot be null.");
                }

                XNamespace xmlns = "http://download.example/kundprojekt/memberorg/membersync/2.0/invalidmembers.xsd";

                // Felkod holds the numeric value of the error enum and Reason holds its name, so
                // the file carries both.
                var elements = job.FailedMembers.Select(x =>
                 new XElement(xmlns + "Medlem",
                            new XElement(xmlns + "Medlemsnummer", x.Member.Medlemsnummer),
                            x.ValidationErrors.Select(b =>

                                                    new XElement(
                                                        new XElement(xmlns + "Valideringsfel",
                                                                                            new XElement(xmlns + "Meddelande", b.Message),
                                                                                            new XElement(xmlns + "Felkod", (int)b.Error),
                                                                                            new XElement(xmlns + "Reason", b.Error.ToString()
                                            )))).ToArray()));


                // The root element gets a Version attribute of "5" in the same namespace as the
                // elements.
                var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement(xmlns + "Medlemmar", new XAttribute(xmlns + "Version", "5"), elements.ToArray()));

                // Save writes to filename and replaces any file already there.
                doc.Save(filename);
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
