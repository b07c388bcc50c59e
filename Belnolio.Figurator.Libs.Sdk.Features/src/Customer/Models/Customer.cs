/*
 * Carries a customer's identifiers, company settings and FF_ fields, and builds the JSON body sent
 * for it. Each property maps to a "Customer:" or "Company:" prefixed key, both through its
 * JsonProperty attribute and through the same strings written by hand in ToJson. ToJson adds a key
 * only when its value counts as set: a non-empty string, a nullable that has a value, or a
 * reminder setting id other than Guid.Empty. DateTime.MinValue dates are then filtered out before
 * the dictionary is wrapped in EntityObjectContainer and serialized.
 */
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Models
{
    /// <summary>
    /// Unlike ContactPerson, all setters and the constructor are public, so instances can be filled
    /// by Newtonsoft, by object initializers or by CustomerFactory.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// The attribute names matter when Newtonsoft reads or writes Customer directly; ToJson
        /// does not use them, so a renamed key must be changed in both places.
        /// </summary>
        [JsonProperty("Customer:CustomerID")] public string CustomerID { get; set; }
        [JsonProperty("Customer:FK_BusinessRelationId")] public string BusinessRelationID { get; set; }
        [JsonProperty("Customer:FK_CustomerGroupId")] public string CustomerGroupID { get; set; }
        [JsonProperty("Company:CompanyShortName")] public string CompanyShortName { get; set; }
        [JsonProperty("Company:CompanyFK_FreightForwarderID")] public string FreightForwarderID { get; set; }
        [JsonProperty("Company:CompanyFK_CurrencyId")] public string CurrencyID { get; set; }
        [JsonProperty("Company:CompanyFK_LanguageId")] public string LanguageID { get; set; }
        [JsonProperty("Company:CompanyName")] public string CompanyName { get; set; }
        /// <summary>
        /// Nullable dates tell "not set" (null, left out) apart from a real date; a value set to
        /// DateTime.MinValue is also left out by the filter at the end of ToJson.
        /// </summary>
        [JsonProperty("Customer:FF_FromDate")] public DateTime? FF_FromDate { get; set; }
        [JsonProperty("Customer:FF_ToDate")] public DateTime? FF_ToDate { get; set; }
        [JsonProperty("Customer:FF_InvoiceDate")] public DateTime? FF_InvoiceDate { get; set; }
        [JsonProperty("Customer:FF_NewCompany")] public DateTime? FF_NewCompany { get; set; }
        [JsonProperty("Customer:FF_PaymentDate")] public DateTime? FF_PaymentDate { get; set; }
        /// <summary>
        /// Nullable numbers and flags are sent whenever they have a value, so a turnover of 0 or a
        /// false flag still appears in the body.
        /// </summary>
        [JsonProperty("Customer:FF_Turnover")] public long? FF_Turnover { get; set; }
        [JsonProperty("Customer:FF_Newspaper")] public bool? FF_Newspaper { get; set; }
        [JsonProperty("Customer:FF_FTax")] public bool? FF_FTax { get; set; }
        [JsonProperty("Customer:FF_GDPR")] public bool? FF_GDPR { get; set; }
        [JsonProperty("Customer:FF_SixMonth")] public DateTime? FF_SixMonth { get; set; }
        [JsonProperty("Customer:FF_RegistrationDate")] public DateTime? FF_RegistrationDate { get; set; }
        /// <summary>
        /// Not nullable, so Guid.Empty is the "not set" value: the factory defaults to it and
        /// ToJson skips it.
        /// </summary>
        [JsonProperty("Customer:FK_CustomerReminderSettingID")] public Guid CustomerReminderSettingId { get; set; }
        [JsonProperty("Company:CompanyFK_PostingCodeId")] public string PostingCodeId { get; set; }
        /// <summary>
        /// Stored as a nullable int; any value, including 0, is sent.
        /// </summary>
        [JsonProperty("Company:CompanyBlocked")] public int? CompanyBlocked { get; set; }
        [JsonProperty("Company:CompanyFK_BlockedReasonId")] public string BlockedReasonId { get; set; }
        [JsonProperty("Company:CompanyFK_PaymentMethodId")] public string PaymentMethodId { get; set; }
        [JsonProperty("Company:CompanyFK_PaymentTermId")] public string PaymentTermId { get; set; }
        [JsonProperty("Company:CompanyFK_PostingProfileID")] public string PostingProfileID { get; set; }
        [JsonProperty("Company:CompanyFK_TaxContextId")] public string TaxContextId { get; set; }
        [JsonProperty("Company:CompanyFK_TaxRateId")] public string TaxRateId { get; set; }
        /// <summary>
        /// Named ContactPersonValue in code but sent under the Customer:FF_ContactPerson key.
        /// </summary>
        [JsonProperty("Customer:FF_ContactPerson")] public string ContactPersonValue { get; set; }
        [JsonProperty("Customer:FF_Epost")] public string FF_Epost { get; set; }
        [JsonProperty("Customer:FF_Mobil")] public string FF_Mobil { get; set; }

        /// <summary>
        /// Leaves every reference and nullable property null and CustomerReminderSettingId as
        /// Guid.Empty, so a fresh Customer serializes to an empty data dictionary.
        /// </summary>
        public Customer()
        {
        }

        /// <summary>
        /// Sets all fields in one call; because the setters are public, this is a convenience and
        /// not the only way to build a Customer.
        /// </summary>
        public static class CustomerFactory
        {
            /// <summary>
            /// Customer id, business relation id and customer group id are positional; every other
            /// field defaults to null, or to Guid.Empty for the reminder setting, and ToJson then
            /// leaves it out.
            /// </summary>
            public static Customer Create(string customerID, string businessRelationID, string customerGroupID, string companyShortName = null, string freightForwarderID = null, string currencyID = null, string languageID = null, string companyName = null, DateTime? ff_FromDate = null, DateTime? ff_ToDate = null, DateTime? ff_InvoiceDate = null, DateTime? ff_NewCompany = null, DateTime? ff_PaymentDate = null, long? ff_Turnover = null, bool? ff_Newspaper = null, bool? ff_FTax = null, bool? ff_GDPR = null, DateTime? ff_SixMonth = null, DateTime? ff_RegistrationDate = null, Guid customerReminderSettingId = default(Guid), string postingCodeId = null, int? companyBlocked = null, string blockedReasonId = null, string paymentMethodId = null, string paymentTermId = null, string postingProfileID = null, string taxContextId = null, string taxRateId = null, string contactPersonValue = null, string ff_Epost = null, string ff_Mobil = null)
            {
                return new Customer()
                {
                    CustomerID = customerID,
                    BusinessRelationID = businessRelationID,
                    CustomerGroupID = customerGroupID,
                    CompanyShortName = companyShortName,
                    FreightForwarderID = freightForwarderID,
                    CurrencyID = currencyID,
                    LanguageID = languageID,
                    CompanyName = companyName,
                    FF_FromDate = ff_FromDate,
                    FF_ToDate = ff_ToDate,
                    FF_InvoiceDate = ff_InvoiceDate,
                    FF_NewCompany = ff_NewCompany,
                    FF_PaymentDate = ff_PaymentDate,
                    FF_Turnover = ff_Turnover,
                    FF_Newspaper = ff_Newspaper,
                    FF_FTax = ff_FTax,
                    FF_GDPR = ff_GDPR,
                    FF_SixMonth = ff_SixMonth,
                    FF_RegistrationDate = ff_RegistrationDate,
                    CustomerReminderSettingId = customerReminderSettingId,
                    PostingCodeId = postingCodeId,
                    CompanyBlocked = companyBlocked,
                    BlockedReasonId = blockedReasonId,
                    PaymentMethodId = paymentMethodId,
                    PaymentTermId = paymentTermId,
                    PostingProfileID = postingProfileID,
                    TaxContextId = taxContextId,
                    TaxRateId = taxRateId,
                    ContactPersonValue = contactPersonValue,
                    FF_Epost = ff_Epost,
                    FF_Mobil = ff_Mobil,
                };
            }
        }

        public string ToJson()
        {
            // Keys are added by hand rather than taken from the JsonProperty attributes, each
            // guarded by a check suited to its type.
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Strings use IsNullOrEmpty, so an empty string is left out like null: CustomerID "C1"
            // with CompanyName "" yields Customer:CustomerID but no Company:CompanyName.
            if (!string.IsNullOrEmpty(CustomerID))
            {
                data.Add("Customer:CustomerID", CustomerID);
            }
            if (!string.IsNullOrEmpty(BusinessRelationID))
            {
                data.Add("Customer:FK_BusinessRelationId", BusinessRelationID);
            }
            if (!string.IsNullOrEmpty(CustomerGroupID))
            {
                data.Add("Customer:FK_CustomerGroupId", CustomerGroupID);
            }
            if (!string.IsNullOrEmpty(CompanyShortName))
            {
                data.Add("Company:CompanyShortName", CompanyShortName);
            }
            if (!string.IsNullOrEmpty(FreightForwarderID))
            {
                data.Add("Company:CompanyFK_FreightForwarderID", FreightForwarderID);
            }
            if (!string.IsNullOrEmpty(CurrencyID))
            {
                data.Add("Company:CompanyFK_CurrencyId", CurrencyID);
            }
            if (!string.IsNullOrEmpty(LanguageID))
            {
                data.Add("Company:CompanyFK_LanguageId", LanguageID);
            }
            if (!string.IsNullOrEmpty(CompanyName))
            {
                data.Add("Company:CompanyName", CompanyName);
            }
            // Nullable values are checked with HasValue and added as their unwrapped Value.
            if (FF_FromDate.HasValue)
            {
                data.Add("Customer:FF_FromDate", FF_FromDate.Value);
            }
            if (FF_ToDate.HasValue)
            {
                data.Add("Customer:FF_ToDate", FF_ToDate.Value);
            }
            if (FF_InvoiceDate.HasValue)
            {
                data.Add("Customer:FF_InvoiceDate", FF_InvoiceDate.Value);
            }
            if (FF_NewCompany.HasValue)
            {
                data.Add("Customer:FF_NewCompany", FF_NewCompany.Value);
            }
            if (FF_PaymentDate.HasValue)
            {
                data.Add("Customer:FF_PaymentDate", FF_PaymentDate.Value);
            }
            if (FF_Turnover.HasValue)
            {
                data.Add("Customer:FF_Turnover", FF_Turnover.Value);
            }
            if (FF_Newspaper.HasValue)
            {
                data.Add("Customer:FF_Newspaper", FF_Newspaper.Value);
            }
            if (FF_FTax.HasValue)
            {
                data.Add("Customer:FF_FTax", FF_FTax.Value);
            }
            // For example, FF_GDPR = false adds Customer:FF_GDPR with false, while a null FF_GDPR
            // adds nothing.
            if (FF_GDPR.HasValue)
            {
                data.Add("Customer:FF_GDPR", FF_GDPR.Value);
            }
            if (FF_SixMonth.HasValue)
            {
                data.Add("Customer:FF_SixMonth", FF_SixMonth.Value);
            }
            if (FF_RegistrationDate.HasValue)
            {
                data.Add("Customer:FF_RegistrationDate", FF_RegistrationDate.Value);
            }
            // Guid.Empty, the default from both the factory and a new Customer, is treated as
            // unset here.
            if (CustomerReminderSettingId != Guid.Empty)
            {
                data.Add("Customer:FK_CustomerReminderSettingID", CustomerReminderSettingId);
            }
            if (!string.IsNullOrEmpty(PostingCodeId))
            {
                data.Add("Company:CompanyFK_PostingCodeId", PostingCodeId);
            }
            if (CompanyBlocked.HasValue)
            {
                // Added as the nullable itself rather than .Value; boxing a nullable that has a
                // value stores the plain int, so the JSON is the same.
                data.Add("Company:CompanyBlocked", CompanyBlocked);
            }
            if (!string.IsNullOrEmpty(BlockedReasonId))
            {
                data.Add("Company:CompanyFK_BlockedReasonId", BlockedReasonId);
            }
            if (!string.IsNullOrEmpty(PaymentMethodId))
            {
                data.Add("Company:CompanyFK_PaymentMethodId", PaymentMethodId);
            }
            if (!string.IsNullOrEmpty(PaymentTermId))
            {
                data.Add("Company:CompanyFK_PaymentTermId", PaymentTermId);
            }
            if (!string.IsNullOrEmpty(PostingProfileID))
            {
                data.Add("Company:CompanyFK_PostingProfileID", PostingProfileID);
            }
            if (!string.IsNullOrEmpty(TaxContextId))
            {
                data.Add("Company:CompanyFK_TaxContextId", TaxContextId);
            }
            if (!string.IsNullOrEmpty(TaxRateId))
            {
                data.Add("Company:CompanyFK_TaxRateId", TaxRateId);
            }
            if (!string.IsNullOrEmpty(ContactPersonValue))
            {
                data.Add("Customer:FF_ContactPerson", ContactPersonValue);
            }
            if (!string.IsNullOrEmpty(FF_Epost))
            {
                data.Add("Customer:FF_Epost", FF_Epost);
            }
            if (!string.IsNullOrEmpty(FF_Mobil))
            {
                data.Add("Customer:FF_Mobil", FF_Mobil);
            }

            // The filter copies the dictionary without null values and without any DateTime equal
            // to DateTime.MinValue. For example, FF_FromDate set to DateTime.MinValue passes
            // HasValue above but is dropped here, while FF_ToDate set to a real date stays. Dates
            // were added as .Value, a plain DateTime, so the "is DateTime" test matches them.
            EntityObjectContainer<Dictionary<string, object>> container = new EntityObjectContainer<Dictionary<string, object>>(data.Where(kv => kv.Value != null && (!(kv.Value is DateTime) || (DateTime)kv.Value != DateTime.MinValue)).ToDictionary(kv => kv.Key, kv => kv.Value));
            // NullValueHandling.Ignore drops null members when the container is written; null
            // dictionary entries were already removed by the filter.
            return JsonConvert.SerializeObject(container, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
