using System;

namespace DraneRen.Common.Helpers
{
    /**
     * By design Visma uses two lines for adress, the first also designated
     * as careofaddress and the second as the streetaddress.
     * 
     * The BusniessModel uses just one line - Streetaddress. So when handling
     * two line input we need some logic to handle these two scenarios.
     */
    public static class StreetAddressHelper
    {
        /// <summary>
        /// The care-of line comes first and is joined to the street line with a newline. A blank
        /// care-of line returns the street alone.
        /// </summary>
        public static String FormatAddress(String careOfAddress, String streetAddress){
            if (!String.IsNullOrWhiteSpace(careOfAddress))
                return careOfAddress + Environment.NewLine + streetAddress;

            return streetAddress;
        }

        /// <summary>
        /// Splits at the last space, so "Storgatan 12 B" gives street "Storgatan 12" and number
        /// "B". With no space the whole input is the street. Blank input gives empty strings, never
        /// null.
        /// </summary>
        public static Address SplitStreetAndNumber(String input)
        {
            if (String.IsNullOrWhiteSpace(input))
                return new Address(){Street =  String.Empty, Number = String.Empty};

            if (input.LastIndexOf(' ') == -1)
                return new Address() { Street = input, Number = String.Empty };

            string street = input.Substring(0, input.LastIndexOf(' '));
            string number = input.Substring(input.LastIndexOf(' ') +1);

            return new Address(){Street = street, Number = number};
            
        }

    }

    public class Address 
    {
        public String Street { get; set; }
        public String Number { get; set; }
    }

}
