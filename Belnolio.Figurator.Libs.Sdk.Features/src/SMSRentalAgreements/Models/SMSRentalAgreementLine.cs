/*
 * Builds the request bodies for rental agreements and their lines, and maps the small responses
 * that come back. Each request model holds nullable properties tagged with colon-qualified JSON
 * keys. Its ToJson copies those values into a dictionary under the same keys, drops the unset
 * ones, and wraps the rest in a top-level "data" object. Objects are meant to come from the nested
 * factories, which check the one mandatory field before filling properties. The three response
 * classes map single camelCase fields from replies, unlike the qualified keys used in requests.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models
{
    /// <summary>
    /// One rental agreement line, linking a product, unit and quantity to a service object and a
    /// rental agreement by string IDs, with price terms and two pairs of date ranges; every member
    /// is nullable so that unset fields can be left out of the payload.
    /// </summary>
    public class SMSRentalAgreementLine
    {
        /// <summary>
        /// The JsonProperty names here apply when Json.NET serializes or deserializes the object
        /// itself; ToJson does not read them and repeats each key as a literal, so a renamed key
        /// must be changed in both places.
        /// </summary>
        [JsonProperty("OrderLine:OrderLineQuantity")]
        public decimal? OrderLineQuantity { get; set; }
        [JsonProperty("SMSRentalTerms:RentalTermsPrice")]
        public decimal? RentalTermsPrice { get; set; }

        [JsonProperty("SMSRentalAgreementLine:FK_ServiceObjectID")]
        public string ServiceObjectID { get; set; }

        [JsonProperty("SMSRentalAgreementLine:FK_RentalAgreementId")]
        public string RentalAgreementID { get; set; }

        /// <summary>
        /// This is the one field the factory refuses to leave null, so lines built through Create
        /// always carry it; zero still passes that check.
        /// </summary>
        [JsonProperty("OrderLine:OrderLineConversionFactor")]
        public decimal? OrderLineConversionFactor { get; set; }
       
        [JsonProperty("OrderLine:OrderLineFK_ProductId")]
        public string ProductID { get; set; }

        [JsonProperty("OrderLine:OrderLineFK_UnitId")]
        public string UnitID { get; set; }

        [JsonProperty("OrderLine:OrderLineLineText")]
        public string LineText { get; set; }

        /// <summary>
        /// The expected range and the actual rental range below are separate properties under
        /// different keys, and nothing here checks that either From date precedes its To date.
        /// </summary>
        [JsonProperty("DateTimeRange:ExpectedRentalPeriodFromDate")]
        public DateTime? FromDate { get; set; }

        [JsonProperty("DateTimeRange:ExpectedRentalPeriodToDate")]
        public DateTime? ToDate { get; set; }

        [JsonProperty("DateTimeRange:RentalPeriodFromDate")]
        public DateTime? RentalPeriodFromDate { get; set; }

        [JsonProperty("DateTimeRange:RentalPeriodToDate")]
        public DateTime? RentalPeriodToDate { get; set; }

        /// <summary>
        /// Both interval types are sent as bare integers, and this class puts no range on them.
        /// </summary>
        [JsonProperty("SMSRentalTerms:RentalTermsPriceIntervalType")]
        public int? RentalTermsPriceIntervalType {  get; set; }

        [JsonProperty("SMSRentalTerms:RentalTermsInvoiceIntervalType")]
        public int? RentalTermsInvoiceIntervalType { get; set; }

        /// <summary>
        /// An empty public constructor lets Json.NET create instances during deserialization; code
        /// that builds lines itself goes through the factory so the conversion factor check runs.
        /// </summary>
        public SMSRentalAgreementLine() { }

        /// <summary>
        /// Serializes the line as {"data": {...}} with only the fields that have values, e.g.
        /// conversion factor 2.5 and line text "Cable" give
        /// {"data":{"OrderLine:OrderLineConversionFactor":2.5,"OrderLine:OrderLineLineText":"Cable"}}.
        /// </summary>
        public string ToJson()
        {
            // The collection initializer calls Add, so a key listed twice throws ArgumentException
            // at run time, and a new property must get its own entry here or it will never be
            // sent.
            IEnumerable<KeyValuePair<string, object>> dictSRA =
                    new Dictionary<string, object>() {

                {"OrderLine:OrderLineQuantity", OrderLineQuantity},
                {"SMSRentalTerms:RentalTermsPrice", RentalTermsPrice},
                {"SMSRentalAgreementLine:FK_ServiceObjectID", ServiceObjectID},
                {"SMSRentalAgreementLine:FK_RentalAgreementId", RentalAgreementID},
                {"OrderLine:OrderLineConversionFactor", OrderLineConversionFactor},
                {"OrderLine:OrderLineFK_ProductId", ProductID},
                {"OrderLine:OrderLineFK_UnitId", UnitID},
                {"OrderLine:OrderLineLineText", LineText},
                {"DateTimeRange:ExpectedRentalPeriodFromDate", FromDate},
                {"DateTimeRange:ExpectedRentalPeriodToDate", ToDate},
                {"DateTimeRange:RentalPeriodFromDate", RentalPeriodFromDate},
                {"DateTimeRange:RentalPeriodToDate", RentalPeriodToDate},
                {"SMSRentalTerms:RentalTermsPriceIntervalType", RentalTermsPriceIntervalType},
                {"SMSRentalTerms:RentalTermsInvoiceIntervalType", RentalTermsInvoiceIntervalType},

            }.Where(kv => kv.Value != null);

            // Wrapping the filtered pairs in an anonymous object gives the "data" envelope; a line
            // with no values set yields {"data":{}} rather than an empty string or null.
            return JsonConvert.SerializeObject(new { data = dictSRA.ToDictionary(kv => kv.Key, kv => kv.Value) }, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Nested in the model class, so callers reach it as
        /// SMSRentalAgreementLine.SMSRentalAgreementLineFactory.Create.
        /// </summary>
        public static class SMSRentalAgreementLineFactory
        {
            /// <summary>
            /// Every argument is optional and named by its property, so callers usually pass only
            /// the fields they have, e.g. Create(orderLineConversionFactor: 1m, productID: "P1");
            /// the arguments are copied onto the new object unchanged.
            /// </summary>
            public static SMSRentalAgreementLine Create(decimal? orderLineQuantity = null, decimal? rentalTermsPrice = null, string serviceObjectID=null, string rentalAgreementID=null, decimal? orderLineConversionFactor = null, 
                                                        string productID = null, string unitID = null, string lineText=null, DateTime? fromDate = null, DateTime? toDate = null,
                                                        DateTime? rentalPeriodFromDate = null, DateTime? rentalPeriodToDate = null, int? rentalTermsPriceIntervalType = null, int? rentalTermsInvoiceIntervalType = null)
            {
                // Checked before any object exists, so a null conversion factor yields an
                // ArgumentException and no partly filled line.
                if (orderLineConversionFactor == null) throw new ArgumentException("Mandatory field 'OrderLineConversionFactor' cannot be null.");

                // Each argument maps straight to the property of the same name, with no defaults
                // or derived values, so unset arguments stay null and are left out by ToJson.
                return new SMSRentalAgreementLine
                {
                    OrderLineQuantity = orderLineQuantity,
                    RentalTermsPrice = rentalTermsPrice,
                    ServiceObjectID = serviceObjectID,
                    RentalAgreementID = rentalAgreementID,
                    OrderLineConversionFactor = orderLineConversionFactor,
                    ProductID = productID,
                    UnitID = unitID,
                    LineText = lineText,
                    FromDate = fromDate,
                    ToDate = toDate,
                    RentalPeriodFromDate = rentalPeriodFromDate,
                    RentalPeriodToDate = rentalPeriodToDate,
                    RentalTermsPriceIntervalType = rentalTermsPriceIntervalType,
                    RentalTermsInvoiceIntervalType = rentalTermsInvoiceIntervalType
                };
            }
        }
    }

    /// <summary>
    /// Header of a rental agreement, combining the agreement's own keys with order header, delivery
    /// address, invoice address and zip code data keys in one flat set of properties.
    /// </summary>
    public class SMSRentalAgreement
    {
        /// <summary>
        /// Left null when a new agreement is built; the factory takes it as an ordinary optional
        /// argument, and ToJson leaves it out like any other null value.
        /// </summary>
        [JsonProperty("SMSRentalAgreement:RentalAgreementId")]
        public string RentalAgreementID { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderContactEmail")]
        public string ContactEmail { get; set; }

        [JsonProperty("Address:OrderHeaderInvoiceAddressEmail")]
        public string InvoiceAddressEmail { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderFK_BusinessRelationId")]
        public string BusinessRelationID { get; set; }

        [JsonProperty("SMSRentalAgreement:FK_RentalInvoiceGroup")]
        public string RentalInvoiceGroup { get; set; }

        [JsonProperty("SMSRentalAgreement:FK_RentalGroupId")]
        public string RentalGroupId { get; set; }

        [JsonProperty("SMSRentalAgreement:FK_RentalAgreementTypeId")]
        public string RentalAgreementTypeID { get; set; }

        [JsonProperty("SMSRentalAgreement:SalesRef")]
        public string SalesRef { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderFK_LanguageId")]
        public string LanguageID { get; set; }

        /// <summary>
        /// DateTime values are written in Json.NET's default date format; a value equal to
        /// DateTime.MinValue is dropped by ToJson as if it were unset.
        /// </summary>
        [JsonProperty("OrderHeader:OrderHeaderOrderDate")]
        public DateTime? OrderDate { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderExternalOrder")]
        public string ExternalOrder { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderExternalInvoice")]
        public string ExternalInvoice { get; set; }

        /// <summary>
        /// These keys read "ExpectedRentalPeriods", plural, while the line class uses
        /// "ExpectedRentalPeriod"; each class sends its own literal, so the two are not
        /// interchangeable.
        /// </summary>
        [JsonProperty("DateTimeRange:ExpectedRentalPeriodsFromDate")]
        public DateTime? ExpectedRentalFromDate { get; set; }

        [JsonProperty("DateTimeRange:ExpectedRentalPeriodsToDate")]
        public DateTime? ExpectedRentalToDate { get; set; }

        [JsonProperty("SMSRentalAgreement:InternalNote")]
        public string InternalNote { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderNote")]
        public string OrderHeaderNote { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataCountyName")]
        public string OrderHeaderDeliveryAddressZipCodeDataCountyName { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataCountyName")]
        public string OrderHeaderInvoiceAddressZipCodeDataCountyName { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataZipname")]
        public string OrderHeaderDeliveryAddressZipCodeDataZipname { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataZipname")]
        public string OrderHeaderInvoiceAddressZipCodeDataZipname { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataCityname")]
        public string OrderHeaderDeliveryAddressZipCodeDataCityname { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataCityname")]
        public string OrderHeaderInvoiceAddressZipCodeDataCityname { get; set; }

        [JsonProperty("Address:OrderHeaderDeliveryAddressPhone")]
        public string OrderHeaderDeliveryAddressPhone { get; set; }

        [JsonProperty("Address:OrderHeaderInvoiceAddressPhone")]
        public string OrderHeaderInvoiceAddressPhone { get; set; }

        [JsonProperty("Address:OrderHeaderDeliveryAddressEmail")]
        public string OrderHeaderDeliveryAddressEmail { get; set; }

        [JsonProperty("Address:OrderHeaderDeliveryAddressAddressOwnerName")]
        public string OrderHeaderDeliveryAddressAddressOwnerName { get; set; }

        [JsonProperty("Address:OrderHeaderInvoiceAddressAddressOwnerName")]
        public string OrderHeaderInvoiceAddressAddressOwnerName { get; set; }

        /// <summary>
        /// Unlike most members, this property keeps the key's own FK_ prefix in its name.
        /// </summary>
        [JsonProperty("SMSRentalAgreement:FK_CustomerPostingCodeId")]
        public string FK_CustomerPostingCodeId { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderFK_PaymentTermId")]
        public string OrderHeaderFK_PaymentTermId { get; set; }

        [JsonProperty("OrderHeader:OrderHeaderFK_TaxContextId")]
        public string OrderHeaderFK_TaxContextId { get; set; }

        [JsonProperty("Address:OrderHeaderDeliveryAddressStreet")]
        public string OrderHeaderDeliveryAddressStreet { get; set; }

        [JsonProperty("Address:OrderHeaderDeliveryAddressStreetNumber")]
        public string OrderHeaderDeliveryAddressStreetNumber { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataFK_CountryID")]
        public string OrderHeaderDeliveryAddressZipCodeDataFK_CountryID { get; set; }

        [JsonProperty("Address:OrderHeaderInvoiceAddressAddressName")]
        public string OrderHeaderInvoiceAddressAddressName { get; set; }

        [JsonProperty("Address:OrderHeaderInvoiceAddressStreet")]
        public string OrderHeaderInvoiceAddressStreet { get; set; }

        [JsonProperty("Address:OrderHeaderInvoiceAddressStreetNumber")]
        public string OrderHeaderInvoiceAddressStreetNumber { get; set; }

        [JsonProperty("vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataFK_CountryID")]
        public string OrderHeaderInvoiceAddressZipCodeDataFK_CountryID { get; set; }

        /// <summary>
        /// The agreement and its lines both send RentalPeriodFromDate and RentalPeriodToDate under
        /// identical keys, each inside its own request body.
        /// </summary>
        [JsonProperty("DateTimeRange:RentalPeriodFromDate")]
        public DateTime? RentalPeriodFromDate { get; set; }

        [JsonProperty("DateTimeRange:RentalPeriodToDate")]
        public DateTime? RentalPeriodToDate { get; set; }

        /// <summary>
        /// Parameterless so Json.NET can create the object; building by hand should go through the
        /// factory so the language check runs.
        /// </summary>
        public SMSRentalAgreement() { }

        /// <summary>
        /// Produces the same {"data": {...}} envelope as the line's ToJson, but drops more values:
        /// nulls and any date equal to DateTime.MinValue.
        /// </summary>
        public string ToJson()
        {
            // Adding a property means adding a matching entry here; the dictionary accepts each
            // key once only, and a repeated key throws during construction.
            IEnumerable<KeyValuePair<string, object>> dictSRA =
                    new Dictionary<string, object>() {

                {"SMSRentalAgreement:RentalAgreementId", RentalAgreementID},
                {"OrderHeader:OrderHeaderContactEmail", ContactEmail},
                {"Address:OrderHeaderInvoiceAddressEmail", InvoiceAddressEmail},
                {"OrderHeader:OrderHeaderFK_BusinessRelationId", BusinessRelationID},
                {"SMSRentalAgreement:FK_RentalInvoiceGroup", RentalInvoiceGroup},
                {"SMSRentalAgreement:FK_RentalGroupId", RentalGroupId},
                {"SMSRentalAgreement:FK_RentalAgreementTypeId", RentalAgreementTypeID},
                {"SMSRentalAgreement:SalesRef", SalesRef},
                {"OrderHeader:OrderHeaderFK_LanguageId", LanguageID},
                {"OrderHeader:OrderHeaderOrderDate", OrderDate},
                {"OrderHeader:OrderHeaderExternalOrder", ExternalOrder},
                {"OrderHeader:OrderHeaderExternalInvoice", ExternalInvoice},
                {"DateTimeRange:ExpectedRentalPeriodsFromDate", ExpectedRentalFromDate},
                {"DateTimeRange:ExpectedRentalPeriodsToDate", ExpectedRentalToDate},
                {"SMSRentalAgreement:InternalNote", InternalNote},
                {"OrderHeader:OrderHeaderNote", OrderHeaderNote},
                {"vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataCountyName", OrderHeaderDeliveryAddressZipCodeDataCountyName},
                {"vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataCountyName", OrderHeaderInvoiceAddressZipCodeDataCountyName},
                {"vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataZipname", OrderHeaderDeliveryAddressZipCodeDataZipname},
                {"vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataZipname", OrderHeaderInvoiceAddressZipCodeDataZipname},
                {"vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataCityname", OrderHeaderDeliveryAddressZipCodeDataCityname},
                {"vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataCityname", OrderHeaderInvoiceAddressZipCodeDataCityname},
                {"Address:OrderHeaderDeliveryAddressPhone", OrderHeaderDeliveryAddressPhone},
                {"Address:OrderHeaderInvoiceAddressPhone", OrderHeaderInvoiceAddressPhone},
                {"Address:OrderHeaderDeliveryAddressEmail", OrderHeaderDeliveryAddressEmail},
                {"Address:OrderHeaderDeliveryAddressAddressOwnerName", OrderHeaderDeliveryAddressAddressOwnerName},
                {"Address:OrderHeaderInvoiceAddressAddressOwnerName", OrderHeaderInvoiceAddressAddressOwnerName},
                {"SMSRentalAgreement:FK_CustomerPostingCodeId", FK_CustomerPostingCodeId},
                {"OrderHeader:OrderHeaderFK_PaymentTermId", OrderHeaderFK_PaymentTermId},
                {"OrderHeader:OrderHeaderFK_TaxContextId", OrderHeaderFK_TaxContextId},
                {"Address:OrderHeaderDeliveryAddressStreet", OrderHeaderDeliveryAddressStreet},
                {"Address:OrderHeaderDeliveryAddressStreetNumber", OrderHeaderDeliveryAddressStreetNumber},
                {"vZipCodeData:OrderHeaderDeliveryAddressZipCodeDataFK_CountryID", OrderHeaderDeliveryAddressZipCodeDataFK_CountryID},
                {"Address:OrderHeaderInvoiceAddressAddressName", OrderHeaderInvoiceAddressAddressName},
                {"Address:OrderHeaderInvoiceAddressStreet", OrderHeaderInvoiceAddressStreet},
                {"Address:OrderHeaderInvoiceAddressStreetNumber", OrderHeaderInvoiceAddressStreetNumber},
                {"vZipCodeData:OrderHeaderInvoiceAddressZipCodeDataFK_CountryID", OrderHeaderInvoiceAddressZipCodeDataFK_CountryID},
                {"DateTimeRange:RentalPeriodFromDate", RentalPeriodFromDate},
                {"DateTimeRange:RentalPeriodToDate", RentalPeriodToDate},
            }.Where(kv => kv.Value != null && (!(kv.Value is DateTime) || (((DateTime)kv.Value)!= DateTime.MinValue)));

                // The filter has already removed nulls before this call; for example, an agreement
                // with only LanguageID "EN" and OrderDate set to default(DateTime) serializes as
                // {"data":{"OrderHeader:OrderHeaderFK_LanguageId":"EN"}}.
                return JsonConvert.SerializeObject(new { data = dictSRA.ToDictionary(kv => kv.Key, kv => kv.Value) }, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Reached as SMSRentalAgreement.SMSRentalAgreementFactory.Create; only languageID is
        /// positional, and the rest are best passed by name given how many strings sit side by
        /// side.
        /// </summary>
        public static class SMSRentalAgreementFactory
        {
            /// <summary>
            /// Two arguments can fill InvoiceAddressEmail: invoiceAddressEmail wins when it is
            /// non-null, and orderHeaderInvoiceAddressEmail is used only when it is null, e.g.
            /// (null, "b@x") gives "b@x" while ("a@x", "b@x") gives "a@x".
            /// </summary>
            public static SMSRentalAgreement Create(string languageID, string contactEmail = null,  string invoiceAddressEmail = null, string businessRelationID = null,
                                                    string rentalInvoiceGroup = null, string rentalGroupId = null, string rentalAgreementTypeID = null, string salesRef = null, DateTime? orderDate = null, string rentalAgreementID = null,string externalOrder = null,string externalInvoice = null,
                                                    DateTime? expectedRentalFromDate = null, DateTime? expectedRentalToDate = null, string internalNote=null, string orderHeaderNote=null, string orderHeaderDeliveryAddressZipCodeDataCountyName = null,
                                                    string orderHeaderInvoiceAddressZipCodeDataCountyName = null, string orderHeaderDeliveryAddressZipCodeDataZipname = null, string orderHeaderInvoiceAddressZipCodeDataZipname = null, string orderHeaderDeliveryAddressZipCodeDataCityname = null,
                                                    string orderHeaderInvoiceAddressZipCodeDataCityname = null, string orderHeaderDeliveryAddressPhone = null, string orderHeaderInvoiceAddressPhone = null, string orderHeaderDeliveryAddressEmail = null, string orderHeaderInvoiceAddressEmail = null,
                                                    string orderHeaderDeliveryAddressAddressOwnerName = null, string orderHeaderInvoiceAddressAddressOwnerName = null, string fK_CustomerPostingCodeId = null, string orderHeaderFK_LanguageId = null, string orderHeaderFK_PaymentTermId = null,
                                                    string orderHeaderFK_TaxContextId = null, string orderHeaderDeliveryAddressStreet = null, string orderHeaderDeliveryAddressStreetNumber = null, string orderHeaderDeliveryAddressZipCodeDataFK_CountryID = null,
                                                    string orderHeaderInvoiceAddressAddressName = null, string orderHeaderInvoiceAddressStreet = null, string orderHeaderInvoiceAddressStreetNumber = null, string orderHeaderInvoiceAddressZipCodeDataFK_CountryID = null,
                                                    DateTime? rentalPeriodFromDate  = null, DateTime? rentalPeriodToDate = null)
            {
                // IsNullOrEmpty rejects null and "" but accepts whitespace, so "  " passes and is
                // sent as the language.
                if (string.IsNullOrEmpty(languageID)) throw new ArgumentException("Mandatory field 'LanguageID' cannot be null or empty.");

                // Apart from the invoice email fallback, each property takes the argument of
                // matching name unchanged, and dates are not checked for order.
                return new SMSRentalAgreement
                {
                    ContactEmail = contactEmail,
                    InvoiceAddressEmail = invoiceAddressEmail ?? orderHeaderInvoiceAddressEmail,
                    BusinessRelationID = businessRelationID,
                    RentalInvoiceGroup = rentalInvoiceGroup,
                    RentalGroupId = rentalGroupId,
                    RentalAgreementTypeID = rentalAgreementTypeID,
                    SalesRef = salesRef,
                    LanguageID = languageID,
                    OrderDate = orderDate,
                    RentalAgreementID = rentalAgreementID,
                    ExternalOrder = externalOrder,
                    ExternalInvoice = externalInvoice,
                    ExpectedRentalFromDate = expectedRentalFromDate,
                    ExpectedRentalToDate = expectedRentalToDate,
                    InternalNote = internalNote,
                    OrderHeaderNote = orderHeaderNote,
                    OrderHeaderDeliveryAddressZipCodeDataCountyName = orderHeaderDeliveryAddressZipCodeDataCountyName,
                    OrderHeaderInvoiceAddressZipCodeDataCountyName = orderHeaderInvoiceAddressZipCodeDataCountyName,
                    OrderHeaderDeliveryAddressZipCodeDataZipname = orderHeaderDeliveryAddressZipCodeDataZipname,
                    OrderHeaderInvoiceAddressZipCodeDataZipname = orderHeaderInvoiceAddressZipCodeDataZipname,
                    OrderHeaderDeliveryAddressZipCodeDataCityname = orderHeaderDeliveryAddressZipCodeDataCityname,
                    OrderHeaderInvoiceAddressZipCodeDataCityname = orderHeaderInvoiceAddressZipCodeDataCityname,
                    OrderHeaderDeliveryAddressPhone = orderHeaderDeliveryAddressPhone,
                    OrderHeaderInvoiceAddressPhone = orderHeaderInvoiceAddressPhone,
                    OrderHeaderDeliveryAddressEmail = orderHeaderDeliveryAddressEmail,
                    OrderHeaderDeliveryAddressAddressOwnerName = orderHeaderDeliveryAddressAddressOwnerName,
                    OrderHeaderInvoiceAddressAddressOwnerName = orderHeaderInvoiceAddressAddressOwnerName,
                    FK_CustomerPostingCodeId = fK_CustomerPostingCodeId,
                    OrderHeaderFK_PaymentTermId = orderHeaderFK_PaymentTermId,
                    OrderHeaderFK_TaxContextId = orderHeaderFK_TaxContextId,
                    OrderHeaderDeliveryAddressStreet = orderHeaderDeliveryAddressStreet,
                    OrderHeaderDeliveryAddressStreetNumber = orderHeaderDeliveryAddressStreetNumber,
                    OrderHeaderDeliveryAddressZipCodeDataFK_CountryID = orderHeaderDeliveryAddressZipCodeDataFK_CountryID,
                    OrderHeaderInvoiceAddressAddressName = orderHeaderInvoiceAddressAddressName,
                    OrderHeaderInvoiceAddressStreet = orderHeaderInvoiceAddressStreet,
                    OrderHeaderInvoiceAddressStreetNumber = orderHeaderInvoiceAddressStreetNumber,
                    OrderHeaderInvoiceAddressZipCodeDataFK_CountryID = orderHeaderInvoiceAddressZipCodeDataFK_CountryID,
                    RentalPeriodFromDate = rentalPeriodFromDate,
                    RentalPeriodToDate = rentalPeriodToDate
                };
            }
        }
    }

    /// <summary>
    /// Reads only the rentalAgreementId field from a reply; Json.NET ignores any other fields by
    /// default and leaves the property null when the field is absent.
    /// </summary>
    public class SMSRentalAgreementResponse
    {
        [JsonProperty("rentalAgreementId")]
        public string RentalAgreementId { get; set; }
    }

    /// <summary>
    /// Status is kept as raw text, and this class gives no meaning to any particular value.
    /// </summary>
    public class SMSRentalAgreementLineResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// Maps the rentalAgreementExists field from a reply.
    /// </summary>
    public class SMSRentalAgreementExistsResponse
    {
        /// <summary>
        /// Declared as a string rather than a bool, so callers compare text such as "true"
        /// themselves; a missing field leaves it null.
        /// </summary>
        [JsonProperty("rentalAgreementExists")]
        public string RentalAgreementExists { get; set; }
    }
}
