/*
 * Runs one import job as a file pipeline through the import work folders of the job's profile
 * folder. RunImportJob downloads files over FTP into Hamtas. It then either transforms them into
 * Obehandlade, moving each original to Omvandlade, or moves them there unchanged. Finally it hands
 * every Obehandlade file to the subclass's ImportFile and sends that file to Behandlade on success
 * or to Felaktiga on failure. SetJob must be called before RunImportJob, because the job supplies
 * the folder name, the FTP subpath and the optional transformer.
 */
using DraneRen.DataTypes;
using DraneRen.Helpers;
using System;
using System.IO;

namespace DraneRen.Controllers
{
    public abstract class ImportJobController
    {

        /// <summary>
        /// Jobbet.
        /// </summary>
        private Job ij;


        /// <summary>
        /// Importerar en fil.
        /// </summary>
        /// <param name="file">Filen att importera</param>
        internal abstract void ImportFile(string file);


        public void SetJob(Job job)
        {
            ij = job;
        }


        /// <summary>
        /// Kör jobbet.
        /// </summary>
        /// <exception cref="System.Exception">Om inget jobb har laddats</exception>
        public void RunImportJob()
        {
            // The check comes first because every later step reads ij.JobName or ij.Transformer.
            CheckIfJobIsValid();

            String Profilename = String.Empty;
            if (Profilename == String.Empty)
            {
                Profilename = "default";
            }

            // Profilename is always "default" at this point, so a job named Orders works under the
            // profile folder "default\Orders". The folder structure is created before the FTP
            // download writes into Hamtas.
            FilesystemHelper.SetWorkFolder(FilesystemHelper.GetProfileFolder(Profilename + @"\" + ij.JobName));
            FilesystemHelper.CreateProfileFileStructure();
            GetExternalFiles();

            // Hamtas is listed once, after the download, so the transform or move step only sees
            // files that are present at this moment.
            String[] hamtadefiler = Directory.GetFiles(FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Hamtas));
            if (ij.Transformer != null)
            {
                // Each log category is opened and closed in try/finally, so listeners see it
                // closed even when a step throws; the exception still propagates out of
                // RunImportJob.
                try
                {
                    LogController.Instance.CategoryOpen("Omvandlar filer");
                    TransformFiles(hamtadefiler);    
                }
                finally
                {
                    LogController.Instance.CategoryClose("Omvandlar filer");
                }
            }
            else
            {
                MoveFilesToObehandlade(hamtadefiler);
            }
            try
            {
                LogController.Instance.CategoryOpen("Importerar");
                // Obehandlade is listed after the transform or move step, so the list includes
                // everything in the folder at that time, not only files from this run.
                String[] obehandlade = Directory.GetFiles(FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Obehandlade));
                if (obehandlade.Length == 0)
                {
                    LogController.Instance.NewMessage("Inga filer att importera");
                }
                // Behandla alla filer
                ImportFiles(obehandlade);
            }
            finally
            {
                LogController.Instance.CategoryClose("Importerar");
            }
        }

        /// <summary>
        /// Each listed file that still exists is transformed into a temporary file. The original
        /// then goes to Omvandlade and the result goes to Obehandlade under the original's name
        /// with the transformer's NewFileExt, so a.txt with ".xml" becomes a.xml in Obehandlade.
        /// Any failure is logged and the file is sent to Felaktiga, so one bad file does not stop
        /// the others.
        /// </summary>
        public void TransformFiles(String[] hamtadefiler)
        {
            String folder_transformed = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Omvandlade);
            String folder_untransformed = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Obehandlade);
            foreach (string filename in hamtadefiler)
            {
                try
                {

                    if (File.Exists(filename))
                    {
                        string tmpTransform = ij.Transformer.TransformFile(filename);
                        // An empty path from the transformer counts as a failure; the throw lands
                        // in the outer catch, which moves the untouched original to Felaktiga.
                        if (String.Empty == tmpTransform)
                        {
                            throw new Exception("Failed to transform file");
                        }
                        // MoveXformedToFolder uses only the file name of this path. The outer
                        // catch uses the full path to find the original once it has left its
                        // source folder.
                        var original_filename = folder_transformed + @"\" + Path.GetFileName(filename);
                        try
                        {
                            // The original is moved before the transformed copy is placed, so
                            // File.Exists(filename) in the catch below shows which of the two
                            // moves failed.
                            MoveToFolder(filename, FilesystemHelper.ImportWorkFolders.Omvandlade);

                            MoveXformedToFolder(tmpTransform, original_filename, FilesystemHelper.ImportWorkFolders.Obehandlade, false, ij.Transformer.NewFileExt);

                        }
                        catch (Exception ex)
                        {
                            LogController.Instance.NewMessage("Misslyckades att flytta omvandlad fil: " + ex.Message);
                            // Once the original is in Omvandlade, placing the transformed copy is
                            // tried once more. An original still here is transformed on the next run.
                            if (!File.Exists(filename))
                                MoveXformedToFolder(tmpTransform, original_filename, FilesystemHelper.ImportWorkFolders.Obehandlade, false, ij.Transformer.NewFileExt);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogController.Instance.NewMessage("Misslyckades att omvandla fil: " + ex.Message);
                    // If the original has already moved to Omvandlade, that copy is the one sent
                    // to Felaktiga.
                    MoveToFolder(File.Exists(filename) ? filename : folder_transformed + @"\" + Path.GetFileName(filename), FilesystemHelper.ImportWorkFolders.Felaktiga);
                }
            }
        }

        

        private void CheckIfJobIsValid()
        {
            if (ij == null)
            {
                throw new Exception("No job has been loaded");
            }
        }


        /// <summary>
        /// Each file is handled on its own. NewFile and FileClose always surround ImportFile as a
        /// pair. The inner catch reports the error through ItemError and rethrows, so the outer
        /// catch only logs it and marks the file as failed, and the loop continues with the next
        /// file.
        /// </summary>
        internal void ImportFiles(String[] obehandlade)
        {
            foreach (string s in obehandlade)
            {
                bool success = false;
                try
                {
                    try
                    {
                        LogController.Instance.NewFile(s);
                        ImportFile(s);
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        LogController.Instance.ItemError(ex.Message);
                        throw ex;
                    }
                    finally
                    {
                        LogController.Instance.FileClose();
                    }
                }
                catch (Exception ex)
                {
                    LogController.log.Debug("Misslyckades med fil", ex);
                    success = false;
                }

                if (success)
                {
                    String behandladefilename = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Behandlade) + @"\" + Path.GetFileName(s);
                    // File.Move throws when the target exists, so an older file with the same name
                    // in Behandlade is deleted first; a second import of x.xml replaces the first
                    // copy.
                    if (File.Exists(behandladefilename))
                    {
                        File.Delete(behandladefilename);
                    }
                    File.Move(s, behandladefilename);
                }
                else
                {
                    // Failed files use the same delete-then-move step, so Felaktiga keeps only the
                    // latest failed copy of each file name.
                    String felaktigafilename = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Felaktiga) + @"\" + Path.GetFileName(s);
                    if (File.Exists(felaktigafilename))
                    {
                        File.Delete(felaktigafilename);
                    }
                    File.Move(s, felaktigafilename);
                }
            }
        }


        private static void MoveFilesToObehandlade(String[] hamtadefiler)
        {
            foreach (String f in hamtadefiler)
            {
                FilesystemHelper.MoveToFolder(f, FilesystemHelper.ImportWorkFolders.Obehandlade);
            }
        }


        /// <summary>
        /// The destination is the folder, then an optional "transformed_" prefix, then the file
        /// name of original, with the extension swapped when fileext is not empty. For example,
        /// original a.txt with addPrefix true and fileext ".xml" gives transformed_a.xml in the
        /// target folder. Any existing file with that name is deleted before the move.
        /// </summary>
        private static void MoveXformedToFolder(string filetosend, string original, FilesystemHelper.ImportWorkFolders topath, Boolean addPrefix, string fileext)
        {
            string dest_folder = FilesystemHelper.GetImportFolder(topath);
            dest_folder += @"\";
            if (addPrefix)
                dest_folder += "transformed_";

            dest_folder += Path.GetFileName(original);
            if (!String.IsNullOrEmpty(fileext))
                dest_folder = System.IO.Path.ChangeExtension(dest_folder, fileext);
            if (File.Exists(dest_folder))
                File.Delete(dest_folder);

            File.Move(filetosend, dest_folder);
        }


        /// <summary>
        /// Moves a file into the given import work folder under its own name, replacing any
        /// existing file with that name.
        /// </summary>
        private static void MoveToFolder(String filetosend, FilesystemHelper.ImportWorkFolders topath)
        {
            string dest_folder = FilesystemHelper.GetImportFolder(topath);
            dest_folder = dest_folder + @"\" + Path.GetFileName(filetosend);
            if(File.Exists(dest_folder))
                File.Delete(dest_folder);
            File.Move(filetosend, dest_folder);
        }


        private static void MoveToFolder(String filetosend, FilesystemHelper.ExportWorkFolders topath)
        {
            string dest_folder = FilesystemHelper.GetExportFolder(topath);
            dest_folder = dest_folder + @"\" + Path.GetFileName(filetosend);
            if (File.Exists(dest_folder))
                File.Delete(dest_folder);
            File.Move(filetosend, dest_folder);
        }


        /// <summary>
        /// The target name is "result_" plus the file name of original, not of filetosend, inside
        /// the given export folder.
        /// </summary>
        private static void MoveResultToFolder(string filetosend, string original, FilesystemHelper.ExportWorkFolders topath)
        {
            string dest_folder = FilesystemHelper.GetExportFolder(topath);
            dest_folder = dest_folder + @"\result_" + Path.GetFileName(original);
            if (File.Exists(dest_folder))
                File.Delete(dest_folder);
            File.Move(filetosend, dest_folder);
        }


        private void GetExternalFiles()
        {
            BELNOLIO.Helpers.FTP.FtpGetHelper getter = new BELNOLIO.Helpers.FTP.FtpGetHelper();
            getter.Settings = (BELNOLIO.Helpers.FTP.FtpGetSettings)Globals.Instance.Settings.FtpGetSettings.Clone();
            // The job name becomes a subfolder of the configured path: "/in" and "/in/" both give
            // "/in/Orders", and an empty or null path gives "Orders".
            if (!String.IsNullOrEmpty(getter.Settings.Path))
            {
                if (!getter.Settings.Path.EndsWith("/"))
                {
                    getter.Settings.Path += @"/";
                }
                getter.Settings.Path += ij.JobName;
            }
            else
            {
                getter.Settings.Path += ij.JobName;
            }

            // Downloaded files land in Hamtas, which RunImportJob lists right after this call.
            string Importfiles = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Hamtas);

            getter.GetFiles(Importfiles);
        }

    }
}
