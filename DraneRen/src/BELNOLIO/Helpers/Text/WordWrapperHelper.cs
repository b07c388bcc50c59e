using System;
using System.Collections.Generic;

namespace BELNOLIO.Helpers.Text
{
    public class WordWrapperHelper
    {
        /// <summary>
        /// Returns how many characters of text[pos..pos+max) to keep: everything before the last
        /// whitespace run. The caller must ensure pos + max &lt;= text.Length. Example: "ab cd ef"
        /// with pos 0 and max 6 returns 5, giving "ab cd".
        /// </summary>
        static public int BreakLine(string text, int pos, int max)
        {
            // find last whitespace in line
            int i = max - 1;

            for ( ; i >= 0 && !Char.IsWhiteSpace(text[pos + i]); i-- )
            {
            }

            // No whitespace in the window, so the word is cut at exactly max characters.
            if ( i < 0 )
            {
                // no whitespace found, break at maximum length
                return max;
            }

            // find start of whitespace
            for ( ; i >= 0 && Char.IsWhiteSpace(text[pos + i]); i-- )
            {
            }

            // return length of text before whitespace
            return i + 1;
        }

          /// <summary>
          /// Splits on Environment.NewLine and wraps each line to at most width characters. Empty
          /// lines produce no entry. A width below 1 returns an empty array before the string is
          /// touched.
          /// </summary>
          static public string[] WordWrap(string the_string, int width)
        {
            int pos, next;
            List<string> result = new List<string>();

            // Lucidity check
            if ( width < 1 )
            {
                return result.ToArray();
            }

            // Parse each line of text
            for ( pos = 0; pos < the_string.Length; pos = next )
            {
                // Find end of line
                int eol = the_string.IndexOf(Environment.NewLine, pos);

                if ( eol == -1 )
                {
                    next = eol = the_string.Length;
                }
                else
                {
                    next = eol + Environment.NewLine.Length;
                }

                // Copy this line of text, breaking into smaller lines as needed
                if ( eol > pos )
                {
                    do
                    {
                        int len = eol - pos;

                        if ( len > width )
                        {
                            len = BreakLine( the_string, pos, width );
                        }

                        result.Add( the_string.Substring( pos, len ) );

                        // Trim whitespace following break
                        pos += len;

                        // Whitespace after a break is skipped, so continuation lines start with a
                        // visible character.
                        while ( pos < eol && Char.IsWhiteSpace( the_string[pos] ) )
                        {
                            pos++;
                        }

                    } while ( eol > pos );
                }
            }

            return result.ToArray();
        }
    }

}
