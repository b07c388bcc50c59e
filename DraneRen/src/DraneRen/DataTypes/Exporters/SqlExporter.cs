/*
 * Runs a query against SQL Server and saves the result table to a file. Its connection settings
 * are kept as bindable, XML-serializable properties. ExecuteQuery opens a connection from
 * CreateConnectionString, fills a DataTable named "Row" and closes the connection in a finally
 * block; SaveDataTable then writes the table in the chosen format. The plain password is excluded
 * from serialization; the encrypted form is saved and decrypted again on load. Most setters raise
 * PropertyChanged so a bound UI can follow changes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Data.SqlClient;
using DraneRen.Controllers;
using System.Data;

namespace DraneRen.DataTypes.Exporters
{
    /// <summary>
    /// Helper class to retrieve reports from SQL Server
    /// </summary>
    public class SqlExporter
    {
        private List<string> queries = new List<string>();

        /// <summary>
        /// Creates a new instance of the SqlExporter class
        /// </summary>
        public SqlExporter()
        {
        }

        /// <summary>
        /// Event PropertyChanged when property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// ExecuteQuery reads this field directly; setting it through Query also notifies
        /// listeners.
        /// </summary>
        private string query = string.Empty;

        /// <summary>
        /// Query string sent to SQL Server
        /// </summary>
        public string Query
        {
            get { return query; }
            set
            {
                query = value;
                FirePropertyChanged("Query");
            }
        }

        private string servername = string.Empty;

        /// <summary>
        /// Gets or sets name of SQL Server to connect to
        /// </summary>
        public string Servername
        {
            get{ return servername; }
            set{ servername = value;
                FirePropertyChanged("Servername");
            }
        }
        private string database = string.Empty;


        /// <summary>
        ///DB
        /// </summary>
        public string Database
        {
            get { return database; }
            set { database = value;
                FirePropertyChanged("Database");
            }
        }


        private string username = string.Empty;
        private readonly string[] filenamevariables = new string[] { VarProfile, VarDate };
        /// <summary>
        /// The Password and PasswordEncrypted setters keep the two password fields in step, and
        /// only the encrypted form is serialized.
        /// </summary>
        private string passwordencrypted = string.Empty;
        private string passwordplain = string.Empty;
        private string hostname = string.Empty;

        /// <summary>
        /// Gets or sets SQL Server username
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// Gets or sets SQL Server password
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get { return passwordplain; }
            set
            {
                passwordplain = value;

                // An empty password stores an empty encrypted value instead of encrypting the
                // empty string.
                if (string.Empty != value)
                {
                    // Encrypted right away, so the serialized PasswordEncrypted matches the
                    // password just set.
                    passwordencrypted = BELNOLIO.Utils.Encryption.EncryptString(value);
                }
                else
                    passwordencrypted = string.Empty;

                this.FirePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Gets or sets encrypted SQL Server password
        /// </summary>
        public string PasswordEncrypted
        {
            get { return passwordencrypted; }
            set
            {
                passwordencrypted = value;
                // Plain starts out as the given text, so if decryption throws it keeps the
                // encrypted text and the error is only logged at debug level.
                passwordplain = value;
                try
                {
                    // An empty value skips decryption, which leaves both fields empty.
                    if (string.Empty != value)
                    {
                        passwordplain = BELNOLIO.Utils.Encryption.DecryptString(value);
                    }

                }
                catch(Exception ex)
                {
                    LogController.Instance.AddEventDebug("PasswordEncrypted.Set", ex.Message);
                }

                FirePropertyChanged("PasswordEncrypted");
            }
        }

        /// <summary>
        /// Written into the connection string as its connection timeout, which SQL Server clients
        /// read in seconds.
        /// </summary>
        private Int32 connectionTimeout = 30;

        /// <summary>
        /// Gets or sets connection timeout
        /// </summary>
        public Int32 ConnectionTimeout
        {
            get { return connectionTimeout; }
            set
            {
                connectionTimeout = value;
                FirePropertyChanged("ConnectionTimeout");
            }
        }

        /// <summary>
        /// Gets or sets if trusted connection to SQL Server should be used
        /// </summary>
        public bool UseTrustedConnection
        {
            get { return useTrustedConnection; }
            set
            {
                useTrustedConnection = value;
                FirePropertyChanged("UseTrustedConnection");
            }
        }



        private bool useTrustedConnection;
        private string separatorcsv=";";

        /// <summary>
        /// Gets or sets character used to separate columns in export files
        /// </summary>
        public string FileSeparatorCSV
        {
            get { return separatorcsv; }
            set
            {
                separatorcsv = value;
                FirePropertyChanged("FileSeparatorCSV");
            }
        }

        /// <summary>
        /// Gets or sets format used for export files
        /// </summary>
        public ExportFormats ExportFormat
        {
            get { return exportformat; }
            set
            {
                exportformat = value;
                FirePropertyChanged("ExportFormat");
            }
        }

        /// <summary>
        /// Built from the same $profile and $date tokens that filenamevariables lists.
        /// </summary>
        private string filenamebase = "$profile_$date";

        /// <summary>
        /// Gets or sets name for export files
        /// </summary>
        public string FilenameBase
        {
            get { return filenamebase; }
            set { filenamebase = value; }
        }

        /// <summary>
        /// Creates and executes query
        /// </summary>
        /// <returns>Resulting DataTable from SQL Server</returns>
        public DataTable ExecuteQuery()
        {
            try
            {
                // An empty or whitespace-only query is rejected before any connection is opened.
                if (query.Trim() == string.Empty)
                {
                    throw new System.Exception("Olle");
                }
                Connect();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(query, thesqlconnection));
                DataTable extract = new DataTable();
                // The table name is also the element name WriteXml uses for each row, so rows are
                // saved as "Row" elements.
                extract.TableName = DefaultTableName;
                // Fill leaves the already-open connection open; Disconnect in the finally block
                // closes it.
                adapter.Fill(extract);

                return extract;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Holds the connection from the last Connect call; Disconnect closes it but does not clear
        /// it.
        /// </summary>
        private SqlConnection thesqlconnection =null;

        /// <summary>
        /// New exporters save as XML until ExportFormat is changed.
        /// </summary>
        private ExportFormats exportformat = ExportFormats.XML;


        private static readonly string VarProfile = "$profile";
        private static readonly string VarDate = "$date";
        private static readonly string DefaultTableName = "Row";

        public enum ExportFormats
        {
            XML,
            CSV
        }

        /// <summary>
        /// Saves @table in the current export format
        /// </summary>
        /// <param name="table">DataTable to save</param>
        /// <param name="filename">File to save</param>
        public void SaveDataTable(DataTable table, string filename)
        {

            // Dispatches on the stored format; a value outside the enum reaches default and
            // throws.
            switch (exportformat)
            {
                case ExportFormats.XML:
                    SaveDataTableAsXML(table, filename);
                    break;
                case ExportFormats.CSV:
                    SaveDataTableAsCSV(table, filename);
                    break;
                default:
                    throw new NotImplementedException(exportformat.ToString());
            }
        }

        private void SaveDataTableAsCSV(DataTable table, string filename)
        {
            
        }

        private void SaveDataTableAsXML(DataTable table, string filename)
        {
            table.WriteXml(filename);
        }
        /// <summary>
        /// Returns "xml" or "csv" for the current format and throws for any other value.
        /// </summary>
        private string GetExtensionForExportFormat(string ext)
        {
            switch (exportformat)
            {
                case ExportFormats.XML:
                    ext = "xml";
                    break;
                case ExportFormats.CSV:
                    ext = "csv";
                    break;
                default:
                    throw new Exception("Invalid export format:" + exportformat.ToString());
            }
            return ext;
        }


        /// <summary>
        /// Saves current settings to XML file
        /// </summary>
        /// <param name="filename">Full path for file to save</param>
        public void SaveSettings(string filename)
        {
            // Wraps this instance in a one-item list so the file has the shape LoadFromFile reads.
            // Password carries XmlIgnore, so only PasswordEncrypted is written.
            List<SqlExporter> items = new List<SqlExporter>();
            items.Add(this);
            XmlSerializer serializer = new XmlSerializer(typeof(List<SqlExporter>));
            TextWriter writer = new StreamWriter(filename);
            serializer.Serialize(writer, items);
            writer.Close();
        }

        /// <summary>
        /// Loads file and returns first SqlExporter instance
        /// </summary>
        /// <param name="filename">Path to file to load</param>
        /// <returns>New instance of SqlExporter</returns>
        public object LoadFromFile(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SqlExporter>));
            using TextReader reader = new StreamReader(filename);
            List<SqlExporter> items = (List<SqlExporter>)serializer.Deserialize(reader);
            reader.Close();

            // Returns the first exporter in the file, or null when the list is null or empty; any
            // further entries are ignored.
            if (items != null && items.Count > 0)
            {
                return items[0];
            }
            return null;
        }

        /// <summary>
        /// Tests connection to SQL Server using current settings
        /// </summary>
        /// <returns>True if connection is successful</returns>
        public bool Test()
        {
            // Opens and closes one connection. Success returns true; any failure is logged at
            // debug level and rethrown, so false is never returned.
            try
            {
                try
                {
                    Connect();
                }
                finally
                {
                    Disconnect();
                }
            }
            catch (Exception ex)
            {
                LogController.Instance.AddEventDebug("SqlExporter.Test", ex.Message);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Gets databases on server
        /// </summary>
        public string[] GetDataBases()
        {
            // Uses its own connection rather than the shared field, so a connection held by
            // ExecuteQuery is left alone.
            using (SqlConnection thatconnection = new SqlConnection(CreateConnectionString()))
            {
                thatconnection.Open();

                // The Databases schema collection has one row per database, with the name in the
                // database_name column.
                DataTable databases = thatconnection.GetSchema("Databases");

                thatconnection.Close();

                // With no databases the method returns null rather than an empty array.
                if (databases.Rows.Count == 0)
                    return null;

                var res = new List<string>();

                for (int i = 0; i < databases.Rows.Count; i++)
                {
                    string name = databases.Rows[i]["database_name"].ToString();
                    if (name != null)
                        res.Add(name);
                }
                return res.ToArray();


            }
        }

        /// <summary>
        /// Fires property changed event
        /// </summary>
        /// <param name="propertyName">Name of property</param>
        protected void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private void Connect()
        {
            // Each call replaces the field with a new, opened connection built from the current
            // settings.
            string connstring = CreateConnectionString();
            thesqlconnection = new SqlConnection(connstring);
            thesqlconnection.Open();
        }

        public string CreateConnectionString()
        {
            #region Create connection string
            System.Text.StringBuilder constr = new System.Text.StringBuilder();
            // The :s format part has no effect on strings, so each value is inserted as it is.
            constr.Append(string.Format("server={0:s}", this.servername));
            // With a trusted connection, user id and password are left out. Example: server "srv",
            // database "db", trusted on and timeout 30 give
            // "server=srv;database=db;Trusted_Connection=SSPI;connection timeout=30".
            if (!this.useTrustedConnection)
            {
                constr.Append(string.Format(";user id={0:s}", this.username));
                constr.Append(string.Format(";password={0:s}", this.passwordplain));
            }
            constr.Append(string.Format(";database={0:s}", this.database));
            constr.Append(string.Format(";Trusted_Connection={0:s}", this.useTrustedConnection ? "SSPI" : "No"));
            constr.Append(string.Format(";connection timeout={0:d}", this.connectionTimeout));
            return constr.ToString();
            #endregion
        }

        private void Disconnect()
        {
            // Does nothing before the first Connect.
            if (this.thesqlconnection != null)
                this.thesqlconnection.Close();
        }
    }
}
