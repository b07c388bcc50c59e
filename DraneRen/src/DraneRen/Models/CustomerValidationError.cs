/*
 * Turns customer error codes into Swedish message texts in two ways. GetErrorFor and
 * ValidationException use the fixed ErrorList, picked by the code's numeric value. CreateError
 * instead builds a message that names the customer number, falling back to the unknown-error text
 * for codes it has no entry for. ValidationException carries only the code and the generic text,
 * and GetError turns that pair into a CustomerValidationError.
 */
using System.Collections.Generic;

namespace DraneRen.Models
{
    public class CustomerValidationError
    {
        /// <summary>
        /// Positions matter: the entry at index n is the text for the CustomerErrors value whose
        /// integer is n, so reordering either list changes which message a code gets.
        /// </summary>
        public static string[] ErrorList = { "Okänt fel", "Ogiltlig medlemsnummer", "Ogiltlig epostadress", "Ogiltlig epostadress",
            "Ogiltlig postadress", "Ogiltlig fakturaadress", "Ogiltlig organisationsnummer", "Ogiltligt telefonnummer" };

        /// <summary>
        /// Indexes ErrorList by the enum value, so ErrorList holds one text per CustomerErrors code
        /// in the enum's order.
        /// </summary>
        public static string GetErrorFor(CustomerErrors error)
        {
            // An enum value at or past the array's length throws IndexOutOfRangeException here.
            return ErrorList[(int)error];
        }

        public string Message { get; set; }

        public CustomerErrors Error { get; set; }

        /// <summary>
        /// The dictionary is rebuilt on every call with custNo joined into each text. For example,
        /// InvalidPhoneNo with custNo 1001 yields the phone text ending in "Kund.nr: 1001", while a
        /// null custNo just ends the text after the colon.
        /// </summary>
        internal static CustomerValidationError CreateError(CustomerErrors customerErrors, string custNo)
        {
            CustomerValidationError error = new CustomerValidationError { Error = customerErrors };
            Dictionary<CustomerErrors, string> dict = CreateErrorDictionary(custNo);
            if (dict.ContainsKey(customerErrors))
            {
                error.Message = dict[customerErrors];
            }
            else
            {
                error.Message = dict[CustomerErrors.UnimplementedError];
            }
            return error;
        }

        private static Dictionary<CustomerErrors, string> CreateErrorDictionary(string custNo)
        {
            return new Dictionary<CustomerErrors, string>()
            {
                { CustomerErrors.InvalidEmailAddress,
                    "Ogiltlig epostadress registrerad på Kund.nr: "+custNo},
                {CustomerErrors.InvalidEpostfakturaAddress,
                    "Ogiltlig epostadress registrerad på Kund.nr: "+custNo},
                { CustomerErrors.InvalidDeliveryAddress,
                    "Ogiltlig postadress registrerad på Kund.nr: "+custNo},
                { CustomerErrors.InvalidInvoiceAddress,
                    "Ogiltlig fakturaadress registrerad på Kund.nr: "+custNo},
                { CustomerErrors.InvalidMemberNo,
                    "Ogiltlig medlemsnummer registrerad på Kund.nr: "+custNo},
                { CustomerErrors.InvalidOrgNoCheckSum,
                    "Ogiltlig organisationsnummer registrerad på Kund.nr: "+custNo},
                { CustomerErrors.InvalidPhoneNo,
                    "Ogiltligt telefonnummer registrerad på Kund.nr: "+custNo},
                { CustomerErrors.UnimplementedError,
                    "Okänt fel för Kund.nr: "+custNo},
                };
        }
    }

    public class ValidationException : System.Exception
    {
        private CustomerErrors error;

        public CustomerValidationError errordata;

        public ValidationException(CustomerErrors errorcode) : base(CustomerValidationError.GetErrorFor(errorcode))
        {
            error = errorcode;
        }

        public CustomerValidationError GetError()
        {
            return new CustomerValidationError { Message = Message, Error = error };
        }
    }
}
