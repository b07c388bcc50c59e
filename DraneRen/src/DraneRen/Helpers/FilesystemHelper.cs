/*
 * Builds the folder paths the program works in, and moves or copies files between them. Log
 * folders sit under the common data directory. Template, export and import folders are built from
 * one static work folder that stays empty until SetWorkFolder is called, so that call has to come
 * first. Each value of the export and import enums maps to one fixed subfolder under export or
 * import. The move and copy methods create the target folder, delete any file already at the
 * target name, log the step and then act. CreateProfileFileStructure creates only the import tree
 * up front.
 */
using DraneRen.Controllers;
using DraneRen.Properties;
using System;
using System.IO;

namespace DraneRen.Helpers
{
    public class FilesystemHelper
    {
        /// <summary>
        /// Static and shared: every path method below reads it. While it is empty,
        /// GetExportFolder(Skickat) yields \export\skickat, a path from the root of the current
        /// drive.
        /// </summary>
        private static string workfolder = String.Empty;

        public static string GetDefaultLogFilename()
        {
            // The result is <common data dir>\<Logs folder name>\<Defs.DefaultLogFilename>; the
            // folder itself is not created here.
            string logsfolder = FilesystemHelper.GetApplicationFolder(Defs.ApplicationFolders.Logs);
            string logfilename = Defs.DefaultLogFilename;
            return Path.Combine(logsfolder, logfilename);
        }

        internal static string GetApplicationFolder(Defs.ApplicationFolders folder)
        {
            string foldername = string.Empty;
            // Only Logs and Templates are handled; any other value throws NotImplementedException.
            switch (folder)
            {
                case Defs.ApplicationFolders.Logs:
                    foldername = Defs.GetFolderName(folder);
                    return Path.Combine(Globals.Instance.GetCommonDataDir(), foldername);
                case Defs.ApplicationFolders.Templates:
                    foldername = Defs.GetFolderName(folder);
                    return Path.Combine(FilesystemHelper.GetWorkFolder(), foldername);
                default:
                    throw new NotImplementedException("GetApplicationFolder is not implemented for " + folder.ToString());
            }
        }

        public static string GetExecutingFolder()
        {
            Uri uriPath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            return Path.GetDirectoryName(uriPath.LocalPath);
        }
        

        internal static string GetProfileFolder(string profile)
        {
            // Joins the profile root from Globals, a backslash and the profile name; nothing is
            // created or checked.
            return Globals.GetProfileFolder() + @"\" + profile;
        }


        internal static string GetWorkFolder()
        {
            return FilesystemHelper.workfolder;
        }

        internal static void SetWorkFolder(string folder)
        {
            // Logs the change before storing it; paths built earlier still point at the old
            // folder.
            LogController.Instance.AddEventDebug("SetWorkFolder", "Changes workfolder to: " + folder);
            FilesystemHelper.workfolder = folder;
        }

        /// <summary>
        /// Each value maps to export\&lt;lowercase name&gt;, except EjSkickat, which maps to
        /// export\ej_skickade.
        /// </summary>
        public enum ExportWorkFolders
        {
            Skickat,
            Felaktiga,
            Skickas,
            Omvandlas,
            Omvandlade,
            EjSkickat,
            Obehandlade
        }

        internal static string GetExportFolder(FilesystemHelper.ExportWorkFolders wf)
        {
            string basefolder = FilesystemHelper.GetWorkFolder();
            switch (wf)
            {
                case ExportWorkFolders.Felaktiga:
                    return basefolder + @"\export\felaktiga";
                case ExportWorkFolders.Obehandlade:
                    return basefolder + @"\export\obehandlade";
                case ExportWorkFolders.Omvandlade:
                    return basefolder + @"\export\omvandlade";
                case ExportWorkFolders.Omvandlas:
                    return basefolder + @"\export\omvandlas";
                case ExportWorkFolders.Skickas:
                    return basefolder + @"\export\skickas";
                case ExportWorkFolders.Skickat:
                    return basefolder + @"\export\skickat";
                case ExportWorkFolders.EjSkickat:
                    return basefolder + @"\export\ej_skickade";
                default:
                    // Any value without a case throws, so a new enum member needs a path here.
                    throw new Exception("Not yet implemented folder:  " + wf.ToString());
            }
        }

        #region Importmappning-hantering
        /// <summary>
        /// Each value maps to import\&lt;lowercase name&gt;, except Aborted, which maps to
        /// import\avbrutna.
        /// </summary>
        public enum ImportWorkFolders
        {
            Behandlade,
            Felaktiga,
            Hamtas,
            Obehandlade,
            Omvandlade,
            Aborted
        }

        internal static string GetImportFolder(FilesystemHelper.ImportWorkFolders wf)
        {
            string basefolder = FilesystemHelper.GetWorkFolder();
            switch (wf)
            {
                case ImportWorkFolders.Behandlade:
                    return basefolder + @"\import\behandlade";
                case ImportWorkFolders.Felaktiga:
                    return basefolder + @"\import\felaktiga";
                case ImportWorkFolders.Hamtas:
                    return basefolder + @"\import\hamtas";
                case ImportWorkFolders.Obehandlade:
                    return basefolder + @"\import\obehandlade";
                case ImportWorkFolders.Omvandlade:
                    return basefolder + @"\import\omvandlade";
                case ImportWorkFolders.Aborted:
                    return basefolder + @"\import\avbrutna";
                default:
                    throw new Exception("Not yet implemented folder:  " + wf.ToString());
            }
        }

        #endregion




        internal static void CreateProfileFileStructure()
        {
            // Only the import tree is made here. The export folders are created on demand by
            // MoveToFolder, CopyTempFileToFolder and MoveTempFileToFolder.
            string basefolder = FilesystemHelper.GetWorkFolder();

            // Skapa eventuellt mapparna för import
            foreach (var folder in new String[] { 
                basefolder + "\\import",
                FilesystemHelper.GetImportFolder(ImportWorkFolders.Behandlade),
                FilesystemHelper.GetImportFolder(ImportWorkFolders.Felaktiga),                
                FilesystemHelper.GetImportFolder(ImportWorkFolders.Hamtas),
                FilesystemHelper.GetImportFolder(ImportWorkFolders.Obehandlade),
                FilesystemHelper.GetImportFolder(ImportWorkFolders.Omvandlade),
                FilesystemHelper.GetImportFolder(ImportWorkFolders.Aborted),
            })
            {
                // CreateDirectory also creates missing parents, so the order of the array does not
                // matter; existing folders are left as they are.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
        }


        /// <summary>
        /// Flyttar filen till given mapp. skapar en undermapp till den eventuellt.
        /// </summary>
        /// <param name="filetosend"></param>
        /// <param name="topath"></param>
        internal static void MoveToFolder(String filetosend, ExportWorkFolders topath)
        {
            try
            {
                // Keeps the source file name, so moving C:\in\a.xml to Skickat gives <work
                // folder>\export\skickat\a.xml.
                string destinationfolder = FilesystemHelper.GetExportFolder(topath);
                if (!Directory.Exists(destinationfolder))
                {
                    Directory.CreateDirectory(destinationfolder);
                }
                string destinationfile = destinationfolder + @"\" + Path.GetFileName(filetosend);
                // File.Move throws if the target exists, so an older file with the same name is
                // deleted first, and its content is lost.
                if (File.Exists(destinationfile))
                {
                    File.Delete(destinationfile);
                }
                LogController.log.Debug("-- Moving --");
                LogController.log.Debug(filetosend);
                LogController.log.Debug(destinationfile);
                File.Move(filetosend, destinationfile);
            }
            catch (Exception ex)
            {
                // Any failure, including an unknown folder value, is logged at debug level and
                // passed on to the caller.
                DraneRen.Controllers.LogController.log.Debug("MoveToFolder", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Flyttar filen till given mapp. skapar en undermapp till den eventuellt.
        /// </summary>
        /// <param name="filetosend"></param>
        /// <param name="topath"></param>
        internal static void MoveToFolder(String filetosend, ImportWorkFolders topath)
        {
            
            try
            {
                // Same steps as the export overload, but it uses the import folder map and adds
                // log lines for the move and any deletion.
                string destinationfolder = FilesystemHelper.GetImportFolder(topath);
                if (!Directory.Exists(destinationfolder))
                {
                    Directory.CreateDirectory(destinationfolder);
                }
                string destinationfile =destinationfolder + @"\" + Path.GetFileName(filetosend);                
                LogController.log.Debug(String.Format("Flyttar fil {0:s} till {1:s}",filetosend,destinationfile));
                if (File.Exists(destinationfile))
                {
                    LogController.log.Debug(String.Format("Tar bort fil {0:s}", destinationfile));
                    File.Delete(destinationfile);
                }                
                LogController.log.Debug("-- Moving --");
                LogController.log.Debug(filetosend);
                LogController.log.Debug(destinationfile);
                File.Move(filetosend, destinationfile);
            }
            catch (Exception ex)
            {
                DraneRen.Controllers.LogController.log.Debug("MoveToFolder", ex);
                throw ex;
            }
        }

        internal static void CopyTempFileToFolder(string filetosend, string newname, ExportWorkFolders topath)
        {
            try
            {
                string newfolder = FilesystemHelper.GetExportFolder(topath);
                // CreateDirectory does nothing when the folder exists, so no Exists check is
                // needed.
                Directory.CreateDirectory(newfolder);
                // The file gets newname instead of its own name. The source stays in place because
                // it is copied.
                string newfile = newfolder + @"\" + newname;
                if (File.Exists(newfile))
                {
                    File.Delete(newfile);
                }
                LogController.log.Debug("-- Copying --");
                LogController.log.Debug(filetosend);
                LogController.log.Debug(newfile);
                File.Copy(filetosend, newfile);
            }
            catch (Exception ex)
            {
                DraneRen.Controllers.LogController.log.Debug("CopyTempFileToFolder", ex);
                throw ex;
            }
        }

        internal static void MoveTempFileToFolder(string filetosend, string newname, ExportWorkFolders topath)
        {

            try
            {
                // Works like CopyTempFileToFolder but moves the file, so the source no longer
                // exists afterwards.
                string newfolder = FilesystemHelper.GetExportFolder(topath);
                Directory.CreateDirectory(newfolder);
                string newfile = newfolder + @"\" + newname;
                if (File.Exists(newfile))
                {
                    File.Delete(newfile);
                }
                LogController.log.Debug("-- Moving --");
                LogController.log.Debug(filetosend);
                LogController.log.Debug(newfile);
                File.Move(filetosend, newfile);
            }
            catch (Exception ex)
            {
                DraneRen.Controllers.LogController.log.Debug("MoveTempFileToFolder", ex);
                throw ex;
            }
        }



        /// <summary>
        /// Gives the per-user roaming AppData folder, then ObveMex, then AppName. The innermost
        /// Combine has a single element and returns it unchanged.
        /// </summary>
        internal static string GetUserDataFolder()
        {
            return System.IO.Path.Combine(
                System.IO.Path.Combine(
                    System.IO.Path.Combine(
                        new string[] { 
                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) 
                        }
                    ), "ObveMex"
                ), Defs.AppName
            );
        }
    }
}
