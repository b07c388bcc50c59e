/*
 * Base for the exporters: holds an FTP putter and uploads files from the local Skickas work
 * folder, moving each one to Skickat once it has been put. Subclasses call SetPutter and usually
 * SetWorkFolder first, write their files into Skickas, then call SendFiles with the list from
 * GetFiles. A failure while creating the remote folder, or after three put attempts, ends the run
 * for the remaining files. SendFiles logs that message instead of throwing it. A lazily created
 * shared instance is also available through Instance.
 */
using BELNOLIO.Helpers.FTP;
using DraneRen.Helpers;
using System;
using System.IO;

namespace DraneRen.Controllers
{
    class ExportController
   {
        /// <summary>
        /// Backing field for Instance; the instance is created on first access and reused
        /// afterwards.
        /// </summary>
        private static ExportController instance = null;
        /// <summary>
        /// Splits a name such as "123_faktura.pdf" into the part before the first underscore
        /// ("123") and the rest before the extension ("faktura").
        /// </summary>
        public const string FilePathRegEx = @"^([^_]*)_(.*).pdf$";
        FtpPutHelper putter;

        public static ExportController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ExportController();
                }
                return instance;
            }
        }


        internal void SetWorkFolder(string name)
        {
            // vbname starts empty and is then replaced, so the profile folder is always
            // "default\<name>". For the invoice status job this gives "default\Fakturastatus".
            string vbname = string.Empty;
            if (vbname == string.Empty)
                vbname = "default";
            FilesystemHelper.SetWorkFolder(FilesystemHelper.GetProfileFolder(vbname+"\\"+name));
        }

        public static string[] GetFiles()
        {
            // Lists every file currently in Skickas, including files left there by earlier runs
            // whose upload failed.
            return Directory.GetFiles(FilesystemHelper.GetExportFolder(FilesystemHelper.ExportWorkFolders.Skickas));
        }

        public string GetFTPPathForFile(string filename)
        {
            string file = Path.GetFileName(filename);

            // The result does not depend on the file: it is the putter's own path with a trailing
            // slash added if missing, so "/out/status" becomes "/out/status/".
            string ftppath = this.putter.Settings.Path;

            if (!ftppath.EndsWith("/"))
                ftppath += "/";

            return ftppath;
        }
        
        public void SetPutter(FtpPutHelper helper)
        {
            putter = helper;
        }

        public virtual void SendFiles(string[] sendfiles)
        {
            try
            {
                try
                {
                    LogController.Instance.CategoryOpen("Skickar filer");
                    // With an empty list the method logs and returns, and the finally below still
                    // closes the category opened above.
                    if (sendfiles.Length == 0)
                    {
                        LogController.Instance.NewMessage("Inga filer att skicka.");
                        return;
                    }

                    foreach (string sendfile in sendfiles)
                    {
                        string workingpath = this.GetFTPPathForFile(sendfile);

                        // Writes the normalised path back into the putter's settings before the
                        // path is checked and the file is put.
                        putter.Settings.Path = workingpath;

                        // The remote folder is created when CheckPath reports it missing. A
                        // creation failure is logged and rethrown, which ends the loop and reaches
                        // the outer catch.
                        if (!putter.CheckPath())
                        {
                            try
                            {
                                LogController.Instance.CategoryOpen("Skapar mapp");
                                putter.CreatePath();
                            }
                            catch (Exception exc)
                            {
                                LogController.Instance.NewMessage("Misslyckades att skapa mapp: " + exc.Message);
                                throw exc;
                            }
                            finally
                            {
                                LogController.Instance.CategoryClose("Skapar mapp");
                            }
                        }


                        try
                        {
                            try
                            {
                                LogController.Instance.NewFile(Path.GetFileName(sendfile));
                                // Up to three attempts. A false return from PutFile becomes an
                                // exception, so it is retried like a thrown error. Example: a
                                // failure at i = 0 and success at i = 1 ends in break; only a
                                // failure at i = 2 throws.
                                for (int i = 0; i < 3; i++)
                                {
                                    try
                                    {
                                        if (!putter.PutFile(sendfile)) { throw new System.Exception("error"); }
                                        break;
                                    }
                                    catch (Exception exc)
                                    {
                                        if (i == 2)
                                            throw new Exception("Misslyckades att skicka fil", exc);
                                    }
                                }
                            }
                            finally
                            {
                                // Closes the file entry opened by NewFile, whether or not the put
                                // succeeded.
                                LogController.Instance.CategoryClose(string.Empty);
                            }

                        }
                        catch (Exception exc)
                        {
                            // The outer catch logs the failure's message; the file stays in
                            // Skickas and is resent on the next run.
                            throw new Exception(exc.Message, exc);
                        }

                        // Reached only after a successful put, so only files that were sent leave
                        // Skickas.
                        FilesystemHelper.MoveToFolder(sendfile, FilesystemHelper.ExportWorkFolders.Skickat);

                    }
                }
                finally
                {
                    LogController.Instance.CategoryClose(string.Empty);
                }
            }
            catch (Exception exc)
            {
                // Every failure in the run ends up here; only its message is logged, and it is not
                // rethrown.
                LogController.Instance.NewMessage(exc.Message);
            }
        }
    }
}
