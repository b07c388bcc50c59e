using BELNOLIO.Helpers.FTP;
using BELNOLIO.VismaBusiness.Settings;
using DraneRen.DataTypes.Exporters;
using DraneRen.Features.Member;
using DraneRen.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DraneRen.DataTypes
{
    /// <summary>
    /// Root application settings, persisted as XML.
    /// </summary>
    public class StdAppSettings : BELNOLIO.Settings.CommonBelnolioSettings
    {
        private List<string> companies = new List<string>();

        public List<Profile> Templates { get; set; }

        /// <summary>
        /// Gets or sets full path to import folder
        /// </summary>
        public string ImportFolder { get; set; }

        public VBSConnectionSettings VbsConnectionSettings { get; set; }
 
        public bool AutoReleaseOrder { get; set; }

        /// <summary>
        /// Every nested settings object is created here so a freshly constructed instance, and any
        /// XML that omits an element, still has non-null sub-settings.
        /// </summary>
        public StdAppSettings()
        {
            Templates = new List<Profile>();
            VbsConnectionSettings = new VBSConnectionSettings();
            SqlSettings = new SqlExporter();
            AppSqlSettings = new SqlExporter();
            FtpGetSettings = new FtpGetSettings();
            FtpPutSettings = new FtpPutSettings();
            AutoReleaseOrder = false;
            CustomerTemplateActNo = 0;
            // Counter feeds export file names and survives restarts only because
            // ExportInvoiceStatusJob saves settings after each increment.
            Counter = 0;
        }

        /// <summary>
        /// Serialiserar ner informationen i xml-format
        /// </summary>
        /// <param name="items">De inställningsobjekt som ska sparas</param>
        /// <param name="filename">Filnamn på filen</param>
        public static void SerializeToXML(List<StdAppSettings> items, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<StdAppSettings>));
            TextWriter writer = new StreamWriter(filename);
            serializer.Serialize(writer, items);
            writer.Close();
        }

        /// <summary>
        /// Deserialiserar en lista med inställningar från xml-format
        /// </summary>
        /// <param name="filename">Filnamn på filen med xmlen</param>
        public static List<StdAppSettings> DeserializeFromXML(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<StdAppSettings>));
            using TextReader reader = new StreamReader(filename);
            List<StdAppSettings> result = (List< StdAppSettings>)serializer.Deserialize(reader);

            reader.Close();
            return result;
        }

        public SqlExporter SqlSettings { get; set; }

        public SqlExporter AppSqlSettings { get; set; }


        /// <summary>
        /// FTP put settings
        /// </summary>
        public FtpPutSettings FtpPutSettings { get; set; }

       /// <summary>
        /// the template actno used when creating new customers
        /// </summary>
        public Int64 CustomerTemplateActNo { get; set; }

        /// <summary>
        /// Running sequence number appended to invoice status export file names.
        /// </summary>
        public Int64 Counter { get; set; }

        /// <summary>
        /// FTP get settings
        /// </summary>
        public FtpGetSettings FtpGetSettings { get; set; }
    }
}
