/*
 * Reads a pipe-separated Latin-1 text file into an array of typed objects by reflection. ParseFile
 * splits the first line into column names, strips their spaces and hyphens, and asks DetermineType
 * which of the two nested models the file holds. Each later line then becomes one instance whose
 * properties are matched by column name and filled by position. Columns with no matching property
 * are ignored, and values that cannot be set are logged and left null.
 */
using DraneRen.Controllers;
using DraneRen.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace DraneRen.Models
{
    public class FileParser
    {
        public FileParser()
        {
            // Separator is a regular expression, not a literal, which is why the pipe is escaped;
            // a new value must escape its own metacharacters.
            Separator = @"\|";
        }

        public string Separator { get; set; }

        public object[] ParseFile(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new ArgumentException("File does not exists");
            }
            string[] lines = File.ReadAllLines(filename,
                Encoding.GetEncoding("ISO-8859-1"));
            Regex reg = new Regex(this.Separator);
            // The first line is always treated as the header; an empty file has no lines[0] and
            // throws IndexOutOfRangeException.
            String[] columns = reg.Split(lines[0]);

            // Stripping makes header text match property names, so Artikelnr 1 becomes Artikelnr1.
            // Names that keep other characters, such as Fakturaadr.namn, match nothing and are
            // skipped.
            for (int i = 0; i < columns.Count(); i++)
            {
                columns[i] = columns[i].Replace(" ", "");
                columns[i] = columns[i].Replace("-", "");
            }

            Type objectType = DetermineType(columns);

            var returnObjectList = new List<Object>();

            for (int j = 1; j < lines.Count(); j++)
            {
                Object newInstance = Activator.CreateInstance(objectType);

                String[] values = reg.Split(lines[j]);

                // A data line with fewer fields than the header makes values[k] throw inside the
                // try, so the missing trailing columns are logged and stay unset rather than
                // failing the file.
                for (int k = 0; k < columns.Count(); k++)
                {
                    // GetProperty matches case-sensitively, which is why the referensperson
                    // property keeps the header's lower-case spelling.
                    PropertyInfo property = objectType.GetProperty(columns[k]);
                    if (null != property)
                    {
                        try
                        {
                            property.SetValue(newInstance, values[k], null);
                        }
                        catch (Exception ex)
                        {
                            LogController.log.Debug("Misslyckades att sätta property: " + columns[k], ex);
                        }
                    }
                }
                returnObjectList.Add(newInstance);
            }

            return returnObjectList.ToArray();
        }

        public Type DetermineType(String[] columns)
        {
            // More than four named columns means the member file; four or fewer the payment file.
            // An empty column after a trailing separator does not count.
            if (columns.Count(c => c.Length > 0) > 4)
            {
                return typeof(MemberShipModel);
            }
            else
            {
                return typeof(PaymentModel);
            }
        }

        //Medlemsnummer|Företagsnamn|Postadress|Postnr|Ort|Organisationsnr|Telefon|
        //Telefax|referensperson|Epost|Mobiltelefon|Fakturaadr.namn|Fakturaadr|Fakturaadr.postnr|
        //Fakturaadr.ort|Epost faktura|Gratismedlemskap|Restbelopp|Spärrad|Ändratdatum|Ändratfält|
        //Arbetsställenr|Artikelnr 1|Artikelnr 2|Belopp 1|Belopp 2|Personnr
        public class MemberShipModel
        {
            public String Medlemsnummer { get; set; }

            public string Företagsnamn { get; set; }

            public String Postadress { get; set; }

            public String Postnr { get; set; }

            public String Ort { get; set; }

            public String Organisationsnr { get; set; }

            /// <summary>
            /// Null, empty and values shorter than 20 characters are stored as given, and longer
            /// ones are cut to their first 20; a 25-character number keeps characters 0 to 19.
            /// </summary>
            public String Telefon
            {
                get
                {
                    return telefon;
                }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        telefon = value;
                        return;
                    }
                    else if (value.Length < 20)
                    {
                        telefon = value;
                        return;
                    }

                    telefon = value.Substring(0, 20);
                }
            }

            public String Telefax { get; set; }

            public String referensperson { get; set; }

            public String Epost { get; set; }

            public String Mobiltelefon { get; set; }

            public String Gratismedlemskap { get; set; }

            public String Restbelopp { get; set; }

            public String Spärrad { get; set; }

            public String Ändratdatum { get; set; }

            public String Ändratfält { get; set; }

            public String Arbetsställenr { get; set; }

            public String Artikelnr1 { get; set; }

            public String Artikelnr2 { get; set; }

            public String Belopp1 { get; set; }

            public String Belopp2 { get; set; }

            public String Personnr { get; set; }

            private string telefon;
        }

        //Medlemsnummer|Fakturadatum|Betalningsdag|Status|

        public class PaymentModel
        {
            public String Medlemsnummer { get; set; }

            public String Fakturadatum { get; set; }

            public String Betalningsdag { get; set; }

            public String Status { get; set; }
        }
    }
}
