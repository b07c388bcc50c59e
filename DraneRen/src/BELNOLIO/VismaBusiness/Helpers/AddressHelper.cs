/*
 * Formats postal codes as digit groups. It is reached through a lazily created shared instance or
 * through a new instance.
 */
using System.Text.RegularExpressions;

namespace BELNOLIO.VismaBusiness.Helpers
{
    public class AddressHelper
    {
        private static AddressHelper instance;

        public static AddressHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = CreateInstance();
                }
                return instance;
            }
        }

        public AddressHelper()
        {
            numericonly = new Regex("[^0-9]+");
        }

        private static AddressHelper CreateInstance()
        {
            return new AddressHelper();
        }

        internal string FormatZipCode(string p)
        {
            if (p == null)
            {
                return null;
            }

            string test = p;
            if ( numericonly.Match( test ).Success )
            {
                test = numericonly.Replace(test, string.Empty);
            }

            // Anything that does not reduce to exactly five digits is returned unchanged, with its
            // original separators.
            if (test.Length != 5)
            {
                return p;
            }
            // For example, "SE-12345" and "123 45" both become "123 45", with a space after the
            // third digit.
            return test.Insert(3, " ");
        }

        private Regex numericonly;
    }
}
