/*
 * Holds a company's name and archive path; both setters store the value unchecked, and nothing
 * else in this type reads them.
 */
using DraneRen.Helpers;

namespace DraneRen.DataTypes
{
    /// <summary>
    /// Databasinfo
    /// </summary>
    public class Company 
    {
        private string companyname;
        private string path;

        /// <summary>
        /// Företagsnamn
        /// </summary>
        public string CompanyName
        {
            get{ return companyname; }
            set { companyname = value; }
        }

        /// <summary>
        /// Sökväg till arkivet
        /// </summary>
        public string Path
        {
            get { return path; }
            set
            {
                path = value;
            }
        }



    }
}
