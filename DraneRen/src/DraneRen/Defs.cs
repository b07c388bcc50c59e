/*
 * Holds app-wide constants and enums, and turns enum values into folder-name strings.
 * SettingsFilename is built from AppName when the class is first initialized. Each lookup method
 * uses a switch that throws NotImplementedException for any value without a case, including an
 * integer cast to the enum type.
 */
using System;

namespace DraneRen
{
    class Defs
    {
        public const int ENFORCE_COLLECTION_INVOICE = 1;
        public static readonly string AppName = "DraneRen";
        public static readonly string SettingsFilename = $"{AppName}.config";
        public static readonly string DefaultLogFilename = "Log.txt";
        public static readonly string SetupFilename = "Setup.xml";
        public const string TemplateFolder = "Templates";
        public const string LogsFolder = "Logs";

        /// <summary>
        /// The values are explicit and not contiguous (1 and 4), so a stored integer must be one of
        /// exactly these numbers to map; GetFolderName has a case for each of them.
        /// </summary>
        public enum ApplicationFolders
        {
            Logs = 1,
            Templates = 4,
        }

        public enum ApplicationFiles
        {
            UserModel = 1
        }

        /// <summary>
        /// Each member has a matching case in GetFtpFolderName, so adding a member without a case
        /// there makes that lookup throw.
        /// </summary>
        public enum FtpFolders
        {
            Members = 0,
            Invoices = 1,
            MembersErrors = 2,
            InvoiceStatus = 3
        }

        /// <summary>
        /// Returns the matching folder constant; for example Templates gives "Templates", while
        /// (ApplicationFolders)2 has no case and falls to the default branch.
        /// </summary>
        public static string GetFolderName(ApplicationFolders folder)
        {
            switch (folder)
            {
                case ApplicationFolders.Logs: return LogsFolder;
                case ApplicationFolders.Templates: return TemplateFolder;
                default: throw new NotImplementedException($"GetFolderName not implemented for {folder.ToString()}");
            }
        }

        public static string GetAppFileName(ApplicationFiles file)
        {
            throw new NotImplementedException($"GetAppFilename is not impemented for {file.ToString()}");
        }

        public static string GetApplicationFile(ApplicationFiles file)
        {
            throw new NotImplementedException($"GetApplicationFile not implemented for: {file.ToString()}");
        }

        /// <summary>
        /// The literals are returned as they stand, with no path separator or culture handling
        /// added, so callers must combine them into paths themselves.
        /// </summary>
        public static string GetFtpFolderName(FtpFolders folder)
        {
            switch (folder)
            {
                case FtpFolders.Members: return "Medlemsfil";
                case FtpFolders.Invoices: return "Fakturafil";
                case FtpFolders.MembersErrors: return "FelMedlem";
                case FtpFolders.InvoiceStatus: return "FaktStatus";
                default: throw new NotImplementedException($"GetFtpFolderName is not implemented for {folder.ToString()}");
            }
        }
    }
}
