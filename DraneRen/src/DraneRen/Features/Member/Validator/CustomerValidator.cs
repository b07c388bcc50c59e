/*
 * Checks an imported member record and returns every problem found, not only the first.
 * Validate(MemberModel) runs each rule in turn and tags every error with the member number. The
 * private helpers treat an empty value as valid, so emptiness is reported only where Validate
 * tests it explicitly.
 */
using DraneRen.Features.Member.Models;
using DraneRen.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static DraneRen.Models.MemberModel;
using BELNOLIO.VismaBusiness.Helpers;
using DraneRen.Controllers;

namespace DraneRen.Features.Member.Validator
{
    public static class CustomerValidator
    {
        /*! Validering i steg 1, hårdkodade jämförelser för att saker ska stämma */
        public static List<CustomerValidationError> Validate(DraneRen.Models.MemberModel model)
        {
            List<CustomerValidationError> errors = new List<CustomerValidationError>();
            if (string.IsNullOrEmpty(model.Medlemsnummer))
            {
                errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidMemberNo, model.Medlemsnummer));
            }

            // An empty e-mail passes; only a non-empty address without an @ is reported.
            if (!IsValidEmail(model.Epost))
            {
                errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidEmailAddress, model.Medlemsnummer));
            }

            if (!IsValidEmail(model.Epostfaktura))
            {
                errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidEpostfakturaAddress, model.Medlemsnummer));
            }

            // Both address errors are raised together, and only when neither the postal nor the
            // invoice address has a Postadress line; one filled line is enough.
            if (string.IsNullOrEmpty(model?.Postadress?.Postadress))
            {
                if (string.IsNullOrEmpty(model?.FakturaAdress?.Postadress))
                {
                    errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidDeliveryAddress, model.Medlemsnummer));
                    errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidInvoiceAddress, model.Medlemsnummer));
                }
            }
            // An empty organisation number gets one error with its own message. IsValidOrgno
            // returns true for an empty value, so no second checksum error follows.
            if (string.IsNullOrEmpty(model.Organisationsnr))
            {
                var e = new CustomerValidationError();
                e.Error = CustomerErrors.InvalidOrgNoCheckSum;
                e.Message = $"Organisationsnr saknas för medlemsnr {model.Medlemsnummer} i importfilen.";
                errors.Add(e);
            }
            if (!IsValidOrgno(model.Organisationsnr))
            {
                errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidOrgNoCheckSum, model.Medlemsnummer));
            }

            if (!IsValidPhoneNo(model.Telefon))
            {
                errors.Add(CustomerValidationError.CreateError(CustomerErrors.InvalidPhoneNo, model.Medlemsnummer));
            }

            return errors;
        }

        public static CustomerValidationError[] Validate(CustomerDTO customer, bool fullImport)
        {
            List<CustomerValidationError> errors = new List<CustomerValidationError>();

            return errors.ToArray();
        }

        /* Enklast möjliga: innehåller ett @ */
        private static bool IsValidEmail(string anemail)
        {
            bool result = true;
            if (string.IsNullOrEmpty(anemail)) return true;
            if (anemail.Contains("@") == false)
            {
                result = false;
            }
            return result;
        }

        internal static bool IsValidOrgno(string anorgno)
        {
            bool result = true;
            if (string.IsNullOrEmpty(anorgno)) return true;

            // A value that OrgnoHelper cannot parse is logged at debug level and counts as
            // invalid, the same as a wrong checksum.
            try
            {
                if (OrgnoHelper.Parse(anorgno).ValidateCheckSum() == false)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                Controllers.LogController.log.Debug("Misslyckades att validera orgnr", ex);
                return false;
            }

            return result;
        }

        internal static bool IsValidPhoneNo(string phoneno)
        {
            bool result = true;
            if (!string.IsNullOrEmpty(phoneno))
            {
                // Allows only digits, whitespace, + and -. For example, "+46 70-123 45" passes,
                // "070/123" fails, and a string of spaces only also passes.
                Regex regex = new Regex(@"^[0-9\s+-]+$");
                return regex.Match(phoneno).Success;
            }

            return result;
        }
    }
}
