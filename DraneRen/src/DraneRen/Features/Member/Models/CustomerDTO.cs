/*
 * Carries customer data between the SDK Customer and the member import. CustomerMapper fills the
 * identity and FF_ fields but not the contact fields, the addresses, ReferencePerson or
 * CustomerMagazineCount. AddressDTO holds one postal address.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using DraneRen.Features.Member.Models;
using System;
using static DraneRen.Models.MemberModel;
using BELNOLIO.VismaBusiness.Helpers;

namespace DraneRen.Features.Member.Models
{
    public class CustomerDTO
    {
        public string CustomerID { get; set; }
        public string BusinessRelationID { get; set; }
        public string CustomerGroupID { get; set; }
        public string CompanyShortName { get; set; }
        public string FreightForwarderID { get; set; }
        public string CurrencyID { get; set; }
        public string LanguageID { get; set; }
        public string CompanyName { get; set; }
        public DateTime? FF_FromDate { get; set; }
        public DateTime? FF_ToDate { get; set; }
        public DateTime? FF_InvoiceDate { get; set; }
        public DateTime? FF_NewCompany { get; set; }
        public DateTime? FF_PaymentDate { get; set; }
        public long? FF_Turnover { get; set; }
        public bool? FF_Newspaper { get; set; }
        public bool? FF_FTax { get; set; }
        public bool? FF_GDPR { get; set; }
        public DateTime? FF_SixMonth { get; set; }
        public DateTime? FF_RegistrationDate { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        public AddressDTO DeliveryAddress { get; set; }
        public AddressDTO InvoiceAddress { get; set; }
        public string ReferencePerson { get; set; }
        public int CustomerMagazineCount { get; set; }
        /// <summary>
        /// Builds an AddressDTO from a MemberPostadress. Postadress, PostadressCO and Ort are
        /// copied as they are into Address, Address2 and City, and Postnr goes through
        /// AddressHelper.Instance.FormatZipCode. It reads no field of this DTO, and a null address
        /// throws NullReferenceException.
        /// </summary>
        public AddressDTO CreateAddress(MemberPostadress address)
        {
            return new AddressDTO()
            {
                Address = address.Postadress,
                Address2 = address.PostadressCO,
                PostalCode = AddressHelper.Instance.FormatZipCode(address.Postnr),
                City = address.Ort,
            };
        }
    }

    /// <summary>
    /// A plain address shape; nothing here formats or checks the values.
    /// </summary>
    public class AddressDTO
    {
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
    }
}
