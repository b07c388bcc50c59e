/*
 * Holds process-wide state behind a singleton created on first access: the loaded settings, the
 * import mode, a cache of connection strings and the current profile. Load must run before
 * anything that reads Settings, because GenerateConnStrings and GetVBConnectionSettings both
 * dereference it. Save writes that same settings object back to a config file in the common data
 * directory. Connection strings are built once, on the first GetConnectionString call, and are
 * kept for the life of the object.
 */
using BELNOLIO.Helpers;
using BELNOLIO.VismaBusiness.Settings;
using DraneRen.Controllers;
using DraneRen.DataTypes;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DraneRen
{
    class Globals
    {
        public enum Connections
        {
            VismaBusinessEntities = 0,
            SecurityDb = 3,
            AppDb = 4,
        }

        public enum ImportModes
        {
            All,
            Members,
            Payments
        }

        private static Globals instance = null;
        private StdAppSettings settings;
        private static CultureInfo chosenculture;

        /// <summary>
        /// This is null until the first GetConnectionString call; after that it holds only the keys
        /// whose generation succeeded.
        /// </summary>
        public Dictionary<Connections, string> ConnectionStrings { get; set; }

        /// <summary>
        /// The dictionary is created before generation, so a failed generation leaves it empty or
        /// partial, and it is not rebuilt. Asking for a key that was never added, such as
        /// SecurityDb, throws KeyNotFoundException.
        /// </summary>
        public string GetConnectionString(Connections conn)
        {
            if (ConnectionStrings == null)
            {
                ConnectionStrings = new Dictionary<Connections, string>();
                GenerateConnStrings();
            }

            return ConnectionStrings[conn];
        }

        /// <summary>
        /// Each entry is built in its own try block, so a failure on one is logged and the other is
        /// still attempted. A second call reaches Add with a key that already exists, which throws
        /// ArgumentException, and that is caught and logged the same way. This reads
        /// Instance.Settings, so Load must have run first.
        /// </summary>
        public void GenerateConnStrings()
        {
            try
            {
                var vbsconstr = EntityConnectionHelper.CreateFromPartial(ConfigurationManager.ConnectionStrings["VBSEntities"].Name, Instance.Settings.SqlSettings);
                ConnectionStrings.Add(Connections.VismaBusinessEntities, vbsconstr);
            }
            catch (Exception e)
            {
                LogController.log.Error("Failed to get connection string for VBSEntities:" + e.Message);                
            }

            try
            {
                var appconstr = EntityConnectionHelper.CreateFromPartial(ConfigurationManager.ConnectionStrings["LimeOrderSyncEntities"].Name, Instance.Settings.AppSqlSettings);
                ConnectionStrings.Add(Connections.AppDb, appconstr);
            }
            catch (Exception ex)
            {
                LogController.log.Error("Failed to get connection string for LimeOrderSyncEntities:" + ex.Message);
            }
        }

        public Globals()
        {
            ImportMode = ImportModes.All;
        }

        /// <summary>
        /// Created on the first read and returned unchanged on every later read.
        /// </summary>
        public static Globals Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Globals();
                }
                return instance;
            }
        }

        private string GetCommonDataFile(string filename)
        {
            return Path.Combine(GetCommonDataDir(), filename);
        }

        /// <summary>
        /// An empty DataPath setting selects the machine-wide common application data folder plus a
        /// fixed subpath ending in AppName. Any other value, including null, is returned unchanged.
        /// </summary>
        public string GetCommonDataDir()
        {
            if (Properties.Settings.Default.DataPath == string.Empty)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                @"\DataPartner\" + Defs.AppName;
            }
            else
            {
                return Properties.Settings.Default.DataPath;
            }
        }

        /// <summary>
        /// This reads the static field rather than Instance, so Instance must have been accessed
        /// before the call, or it throws NullReferenceException.
        /// </summary>
        public static string GetProfileFolder()
        {
            return instance.GetCommonDataDir();
        }

        /// <summary>
        /// Puts CurrentProfile.CompanyNo, in quotes, in as the data source, so CurrentProfile must
        /// be set first; it starts as null.
        /// </summary>
        public static string GetAdminAdoConnectionString()
        {
            return "Provider=VFPOLEDB.1;" +
                 @"Data Source=""" + CurrentProfile.CompanyNo + @""";" +
                 @"Extended Properties=""SourceType=DBF""";
        }

        public static Profile CurrentProfile { get; set; } = null;        

        public ImportModes ImportMode { get; set; }

        /// <summary>
        /// Errors while creating the directory are swallowed, so a path that can't be created shows
        /// up as a failure inside SerializeToXML instead. Settings is wrapped in a one-element
        /// list, which matches Load reading element 0.
        /// </summary>
        public void Save()
        {
            string filepath = GetCommonDataFile(Defs.SettingsFilename);

            string directory = Path.GetDirectoryName(filepath);

            // Create directory if not exists
            if (!Directory.Exists(directory))
            {
                try
                {
                    Directory.CreateDirectory(directory);
                }
                catch { }
            }

            StdAppSettings.SerializeToXML(new List<StdAppSettings>() { Settings }, filepath);
        }

        public void Load()
        {
            string filepath = GetCommonDataFile(Defs.SettingsFilename);
            // Cleared first so that a failed read never leaves the previous settings in place.
            settings = null;
            try
            {
                // Any failure here, including a missing file or an empty list (index 0 out of
                // range), is reported through LogController and then falls through to the defaults
                // below.
                var settingslist = StdAppSettings.DeserializeFromXML(filepath);
                settings = settingslist[0];
            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage($"Inläsningsfel: {ex.Message}");
            }

            if (settings == null)
            {
                settings = new StdAppSettings();
            }

            // Ensures at least one template entry, so code that reads Templates[0] after Load
            // finds an element.
            if (settings.Templates.Count == 0)
            {
                settings.Templates.Add(new AppSettings());
            }
        }

        public StdAppSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public static string GetDateTimeFormat()
        {
            return "dd-MM-yy";
        }

        /// <summary>
        /// Caches the sv-SE culture in a static field on the first call; later calls return that
        /// same object.
        /// </summary>
        public static System.Globalization.CultureInfo GetCulture()
        {
            if (chosenculture == null)
            {
                chosenculture = CultureInfo.GetCultureInfo("sv-SE");
            }

            return chosenculture;
        }

        /// <summary>
        /// Returns a new object with eight fields copied from the stored settings, so changing it
        /// leaves Settings as it was; any property not listed keeps its default value.
        /// </summary>
        internal VBSConnectionSettings GetVBConnectionSettings()
        {
            return new VBSConnectionSettings()
            {
                CompanyId = Settings.VbsConnectionSettings.CompanyId,
                FiguratorHostUrl = Settings.VbsConnectionSettings.FiguratorHostUrl,
                IntegrationPassword = Settings.VbsConnectionSettings.IntegrationPassword,
                IntegrationUsername = Settings.VbsConnectionSettings.IntegrationUsername,
                CountryId = Settings.VbsConnectionSettings.CountryId,
                LanguageId = Settings.VbsConnectionSettings.LanguageId,
                EmailCommunicationId = Settings.VbsConnectionSettings.EmailCommunicationId,
                MobileCommunicationId = Settings.VbsConnectionSettings.MobileCommunicationId
            };
        }
    }
}
