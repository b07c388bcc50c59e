/*
 * Parses organisation numbers from text into a digit string, then formats or validates it. Parse
 * keeps only the digits and passes on their count, so leading zeros survive the trip through long.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace BELNOLIO.VismaBusiness.Helpers
{
    public class OrgnoHelper
    {
        public static Orgno Parse(string str)
        {
            string test = str;

            Regex numericonly = new Regex("[^0-9]+");

            if ( numericonly.Match( str ).Success )
            {
                test = numericonly.Replace( str, "" );
            }

            // Input without digits throws FormatException from long.Parse. Digit strings beyond
            // the long range throw OverflowException.
            return new Orgno(long.Parse(test), test.Length);
        }

        public class Orgno
        {
            /// <summary>
            /// Rå orgnummer utan separator.
            /// </summary>
            private string raw = string.Empty;

            /// <summary>
            /// Konstruktor
            /// </summary>
            public Orgno(long orgno, int digits = 0)
            {
                // "D" with the digit count pads with zeros, so ten digits starting with 0 stay ten
                // digits.
                raw = orgno.ToString("D" + digits);
            }

            public string GetWithSeparator(string sep)
            {
                // Inserts after the sixth digit. A raw value shorter than six characters throws
                // ArgumentOutOfRangeException.
                return raw.Insert(6, sep);
            }

            public string GetWithSeparator()
            {
                return GetWithSeparator("-");
            }

            public string GetWithoutSeparator()
            {
                return raw;
            }
            /// <summary>
            /// https://svenskapersonnummer.se/organisationsnummer/algoritmen-bakom-kontrollsiffran
            /// </summary>
            /// <returns></returns>
            public bool ValidateCheckSum()
            {
                string txt = GetWithoutSeparator();


                var chars = txt.ToArray();
                var result = new System.Collections.Generic.List<int>();

                for (int n = 0; n < chars.Count(); n++)
                {
                    int adigit = int.Parse(chars[n].ToString());
                    // Weights alternate 2, 1, 2, 1 from the first digit, and a weighted digit
                    // above 9 has 9 subtracted, which equals the sum of its digits. For example,
                    // "0000000018" gives 1×2 + 8 = 10, so it is valid.
                    int even = 2 - (n % 2);
                    result.Add( adigit * even );
                }

                int total = 0;
                foreach (var sn in result)
                {
                    total += sn;
                    if (sn > 9)
                    {
                        total -= 9;
                    }
                }

                return (total % 10) == 0;
            }
        }
    }
}
