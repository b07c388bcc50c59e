using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Xml.XPath;

namespace DraneRen.Helpers
{
    public static class XElementHelper
    {
        /// <summary>
        /// Hämtar element från en nodlista baserat på namn - men utan att ta hänsyn till skiftläge.
        /// </summary>
        public static IEnumerable<XElement> ElementsIgnoreCase(this IEnumerable<XElement> elements, string name)
        {
            return elements.Where(x => {

                // Only the local name is compared, so namespaces are ignored; case is compared
                // using the current culture.
                return x.Name.LocalName.Equals(name, StringComparison.CurrentCultureIgnoreCase);
            
            });
        }

        /// <summary>
        /// Hämtar första underelementet baserat på namn - men utan att ta hänsyn till skiftläge.
        /// </summary>
        public static XElement ElementIgnoreCase(this XElement rootnode, string name)
        {
            // Only direct children are searched; returns null when no child matches.
            return rootnode.Elements().FirstOrDefault(x =>
            {

                return x.Name.LocalName.Equals(name, StringComparison.CurrentCultureIgnoreCase);

            });
        }

    }
}
