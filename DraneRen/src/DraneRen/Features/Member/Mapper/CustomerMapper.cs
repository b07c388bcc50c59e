/*
 * Converts an SDK Customer into a CustomerDTO by copying 19 fields of the same name one to one.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using DraneRen.Features.Member.Models;
using DraneRen.Models;

namespace DraneRen.Features.Member.Mapper
{
    public static class CustomerMapper
    {
        public static CustomerDTO Map(Customer customer)
        {
            // Contact details, both addresses, ReferencePerson and CustomerMagazineCount are not
            // set here and keep their defaults. A null customer throws NullReferenceException when
            // its first field is read.
            return new CustomerDTO
            {
                BusinessRelationID = customer.BusinessRelationID,
                CompanyName = customer.CompanyName,
                CompanyShortName = customer.CompanyShortName,
                CurrencyID = customer.CurrencyID,
                CustomerGroupID = customer.CustomerGroupID,
                CustomerID = customer.CustomerID,
                FF_FTax = customer.FF_FTax,
                FF_FromDate = customer.FF_FromDate,
                FF_GDPR = customer.FF_GDPR,
                FF_InvoiceDate = customer.FF_InvoiceDate,
                FF_NewCompany = customer.FF_NewCompany,
                FF_Newspaper = customer.FF_Newspaper,
                FF_PaymentDate = customer.FF_PaymentDate,
                FF_RegistrationDate = customer.FF_RegistrationDate,
                FF_SixMonth = customer.FF_SixMonth,
                FF_ToDate = customer.FF_ToDate,
                FF_Turnover = customer.FF_Turnover,
                FreightForwarderID = customer.FreightForwarderID,
                LanguageID = customer.LanguageID,
            };
        }
    }
}
