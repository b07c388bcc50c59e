using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using DraneRen.Helpers;

namespace DraneRen.Controllers
{
    public static class SetupController
    {
        /// <summary>
        /// Preferences can be null when no setup file exists or it cannot be read. The config step
        /// then skips the service entry.
        /// </summary>
        public static void Setup()
        {
            var path = GetExecutingFolder();
            var prefs = LoadSetupPreferences();
            SetupAppConfig(path, prefs);
        }

        /// <summary>
        /// Läser in inställningarna för programmet
        /// </summary>
        /// <returns>Inställningarna som objekt, eller null om de inte kan läsas in</returns>
        private static SetupPrefs LoadSetupPreferences()
        {
            SetupPrefs prefs = null;
            // The setup file is looked up in the current directory, which may differ from the
            // executable folder.
            var setupFilePath = Path.Combine(Environment.CurrentDirectory, Defs.SetupFilename);
            if (File.Exists(setupFilePath))
            {
                try
                {
                    prefs = CreateFromfile(setupFilePath);
                }
                catch { }
            }
            return prefs;
        }


        /// <summary>
        /// Skapar inställningarna från en fil.
        /// </summary>
        /// <param name="filename">Inställningsfilen</param>
        /// <returns>Inställningarna som objekt</returns>
        private static SetupPrefs CreateFromfile(string filename)
        {
            if (!File.Exists(filename))
            {
                return new SetupPrefs();
            }

            var setupDoc = XDocument.Load(filename);
            // Takes the first descendant element and reads its VBSHost child. It throws when there
            // are no elements or that child is missing, and the caller turns this into null.
            return setupDoc.Descendants()
                .Select(item => new SetupPrefs() { VBSHost = item.Element("VBSHost").Value })
                .First();
        }


        /// <summary>
        /// Hämtar aktuell sökvägt för programmet
        /// </summary>
        /// <returns>Sökvägen</returns>
        public static String GetExecutingFolder()
        {
            // CodeBase is a URI, and LocalPath turns it back into a file path before the folder is
            // taken.
            var file = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            return Path.GetDirectoryName(file.LocalPath);
        }


        /// <summary>
        /// Anpassar programmets applikationskonfiguration (app.config)
        /// med egna inställningar om någon .config-fil inte finns i exekveringsmappen.
        /// </summary>
        /// <param name="path">Sökväg</param>
        /// <param name="prefs">Egna angivna inställningar</param>
        private static void SetupAppConfig(string path, SetupPrefs prefs)
        {
            var configFile = "DraneRen.exe.config";
            var configSampleFile = "DraneRen.exe.config.sample";

            var configSampleFilePath = Path.Combine(path, configSampleFile);
            // A config is only built when the real config file is missing and the sample exists,
            // so an existing config is never overwritten here.
            if (!File.Exists(Path.Combine(path, configFile))
                    && File.Exists(configSampleFilePath))
            {
                var doc = XDocument.Load(configSampleFilePath);

                SetLogFile(doc);
                SetVBSServiceEntries(doc, prefs);
                configFile = Path.Combine(path, configFile);
                doc.Save(configFile);
            }
        }


        /// <summary>
        /// Sätter Visma-servicen i cfg-filen (app.config).
        /// </summary>
        /// <param name="doc">Dokumentstruktur för app.config</param>
        /// <param name="prefs">Ett objekt med inställningar</param>
        private static void SetVBSServiceEntries(XDocument doc, SetupPrefs prefs)
        {
            if (prefs != null && !String.IsNullOrEmpty(prefs.VBSHost))
            {
                // Only the first endpoint that has an address attribute is changed.
                IEnumerable<XElement> endpoints = doc.XPathSelectElements("//configuration/system.serviceModel/client/endpoint");
                if (endpoints == null) return;
                foreach (XElement entry in endpoints)
                {
                    if (entry.Attribute("address") != null)
                    {
                        entry.Attribute("address").Value = prefs.VBSHost;
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// Sätter loggfilens namn i cfg-filen (app.config)
        /// </summary>
        /// <param name="doc">Dokumentstruktur för app.config</param>
        private static void SetLogFile(XDocument doc)
        {
            // Only the first param element of the DefaultLog appender that has a name attribute
            // gets the default log file name.
            IEnumerable<XElement> appenders = doc.XPathSelectElements("//configuration/log4net/appender[@name='DefaultLog']/param");
            if (appenders == null) return;
            foreach (XElement entry in appenders)
            {
                if (entry.Attribute("name") != null)
                {
                    entry.Attribute("value").Value = FilesystemHelper.GetDefaultLogFilename();
                    return;
                }
            }
        }
    }
}
