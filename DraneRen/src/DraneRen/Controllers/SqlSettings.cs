/*
 * Plain property bag for a SQL connection: host name, database, username, password and a
 * trusted-connection flag.
 */
using System;

namespace DraneRen.Controllers
{
    class SqlSettings
    {
        public String Hostname { get; set; }
        public Boolean UseTrustedConnection { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }
        public String DataBase { get; set; }
    }
}
