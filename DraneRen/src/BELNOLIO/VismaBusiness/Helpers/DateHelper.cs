/*
 * Turns dates into integers of the form yyyyMMdd, with month and day padded to two digits. The
 * string overload accepts only exact yyyy-MM-dd and throws FormatException otherwise.
 */
using System;
using System.Globalization;

namespace BELNOLIO.VismaBusiness.Helpers
{
    public class DateHelper
    {
        public static int ConvertToIntDate(string adatestr)
        {
            return ConvertToIntDate(DateTime.ParseExact(adatestr, "yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        public static int ConvertToIntDate(DateTime d)
        {
            return Convert.ToInt32(
                String.Format(
                    "{0}{1}{2}",
                    d.Year.ToString(),
                    d.Month < 10 ? "0" + d.Month : d.Month.ToString(),
                    d.Day < 10 ? "0" + d.Day : d.Day.ToString()));
        }
    }
}
