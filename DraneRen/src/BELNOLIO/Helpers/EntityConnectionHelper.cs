/*
 * Builds an Entity Framework connection string. The metadata and provider come from a named entry
 * in the application configuration, and the inner SQL Server connection string is rebuilt from the
 * exporter's server, database and login settings.
 */
using System;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using DraneRen.DataTypes.Exporters;

namespace BELNOLIO.Helpers
{
    public class EntityConnectionHelper
    {
        public static string CreateFromPartial(string connstringname, SqlExporter exporter)
        {
            try
            {
                SqlConnectionStringBuilder sqlConnectionBuilder = new SqlConnectionStringBuilder();

                // A trusted connection uses Windows authentication and sets no user or password.
                // Otherwise SQL login credentials are taken from the exporter.
                if ( exporter.UseTrustedConnection )
                {
                    sqlConnectionBuilder.IntegratedSecurity = true;
                }
                else
                {
                    sqlConnectionBuilder.IntegratedSecurity = false;
                    sqlConnectionBuilder.UserID = exporter.Username;
                    sqlConnectionBuilder.Password = exporter.Password;
                }

                sqlConnectionBuilder.DataSource = exporter.Servername;
                sqlConnectionBuilder.InitialCatalog = exporter.Database;

                string metaData = ConfigurationManager.ConnectionStrings[ connstringname ].ConnectionString;

                EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder(metaData);
                // Replaces whatever provider connection string the configured entry had, and keeps
                // its metadata and provider name.
                entityBuilder.ProviderConnectionString = sqlConnectionBuilder.ToString();

                return entityBuilder.ToString();
            }
            catch (Exception e)
            {

                // Any failure is rethrown with the original as inner exception. This includes a
                // connection string name that is missing from the configuration, which makes the
                // indexer return null.
                throw new Exception("Failed to create entity string", e);;
            }

        }

    }

}
