/*
 * Converts between DateTime, yyyy-MM-dd strings and dates stored as eight-digit yyyyMMdd integers.
 */
using System;

namespace DraneRen.Helpers
{
    public class BusinessHelper
    {
        public static int ConvertToIntDate(string adatestr) 
        {
            // ParseExact throws FormatException unless the text is exactly yyyy-MM-dd.
            return ConvertToIntDate(DateTime.ParseExact(adatestr, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
        }

        public static int ConvertToIntDate(DateTime d)
        {
            // Joins a four-digit year with a two-digit month and a two-digit day, so year Y, month
            // 3, day 5 gives Y * 10000 + 305.
            return Convert.ToInt32(String.Format("{0}{1}{2}", d.Year.ToString("0000"), d.Month.ToString("00"), d.Day.ToString("00")));
        }
        public static DateTime ConvertToDateTime(string date)
        {
            return DateTime.ParseExact(date.ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
           
        }
        public static DateTime ConvertToDateTime(int date)
        {
            // An int with fewer than eight digits, such as 0, fails the yyyyMMdd parse.
            return BusinessHelper.ConvertToDateTime(date.ToString());
        }
    }
    
}
