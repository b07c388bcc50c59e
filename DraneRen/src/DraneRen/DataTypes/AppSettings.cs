/*
 * A concrete Profile subclass, listed in Profile's XmlInclude, that adds no behaviour.
 */
using DraneRen.Helpers;
using System.Xml.Serialization;

namespace DraneRen.DataTypes
{
    public class AppSettings : Profile
    {
        private string pdfarchivefolder = string.Empty;

        public AppSettings()
        {
        }
    }
}
