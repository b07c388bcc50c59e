/*
 * Carries one sales line of an SMS rental agreement, with each property bound to a prefixed key
 * such as "OrderLine:OrderLineQuantity". The nested factory sets every property in one call and
 * leaves the total and tax references null unless they are given. ToJson writes the same keys but
 * drops unset values and wraps them under a single SMSRentalAgreementSalesLine property, which
 * plain serialization of the type does not do.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models.Line
{
    public class SMSRentalAgreementSalesLine
    {
        /// <summary>
        /// These JsonProperty names apply when the type itself is serialized or deserialized.
        /// ToJson repeats them as literal strings, so a renamed key must be changed in both places.
        /// </summary>
        [JsonProperty("SMSRentalAgreementSalesLine:FK_RentalAgreementId")]
        public string RentalAgreementID { get; set; }
        [JsonProperty("OrderLine:OrderLineQuantity")]
        public decimal? OrderLineQuantity { get; set; }
        [JsonProperty("OrderLine:OrderLineFK_ProductId")]
        public string ProductId { get; set; }
        [JsonProperty("OrderLine:OrderLinePriceUnit")]
        public decimal? PriceUnit  { get; set; }
        [JsonProperty("OrderLine:OrderLinePrice_PriceUnits")]
        public decimal? PriceUnits  { get; set; }
        [JsonProperty("OrderLine:OrderLineFK_UnitId")]
        public string UnitId { get; set; }
        [JsonProperty("OrderLine:OrderLineLineText")]
        public string OrderLineText { get; set; }
        [JsonProperty("OrderLine:OrderLineTotalAmount")]
        public decimal? TotalAmount { get; set; }
        [JsonProperty("Tax:OrderLineTaxFK_TaxContextId")]
        public string TaxContextId { get; set; }
        [JsonProperty("Tax:OrderLineTaxFK_TaxItemId")]
        public string TaxItemId { get; set; }
        [JsonProperty("Tax:OrderLineTaxFK_TaxRateId")]
        public string TaxRateId { get; set; }
        /// <summary>
        /// This is a nested static class, reached as
        /// SMSRentalAgreementSalesLine.SMSRentalAgreementSalesLineFactory.Create.
        /// </summary>
        public static class SMSRentalAgreementSalesLineFactory
        {
            /// <summary>
            /// Each parameter maps onto the property of the same name. The last four default to
            /// null, and ToJson then leaves them out of the output.
            /// </summary>
            public static SMSRentalAgreementSalesLine Create(string RentalAgreementID, decimal? OrderLineQuantity, string ProductId, decimal? PriceUnit, decimal? PriceUnits,
                             string UnitId, string OrderLineText, decimal? TotalAmount = null, string TaxContextId = null, string TaxItemId = null, string TaxRateId = null)
            {
                return new SMSRentalAgreementSalesLine()
                {
                    RentalAgreementID = RentalAgreementID,
                    OrderLineQuantity = OrderLineQuantity,
                    ProductId = ProductId,
                    PriceUnits = PriceUnits,
                    PriceUnit = PriceUnit,
                    UnitId = UnitId,
                    OrderLineText = OrderLineText,
                    TotalAmount = TotalAmount,
                    TaxContextId = TaxContextId,
                    TaxItemId = TaxItemId,
                    TaxRateId = TaxRateId
                };
            }
        }
        /// <summary>
        /// Builds the body from a dictionary instead of the attributes, so that unset values can be
        /// filtered out before serializing.
        /// </summary>
        public string ToJson()
        {
            var properties = new Dictionary<string, object>
            {
                { "SMSRentalAgreementSalesLine:FK_RentalAgreementId", this.RentalAgreementID },
                { "OrderLine:OrderLineQuantity", this.OrderLineQuantity },
                { "OrderLine:OrderLineFK_ProductId", this.ProductId },
                { "OrderLine:OrderLineFK_UnitId", this.UnitId },
                { "OrderLine:OrderLineLineText", this.OrderLineText },
                { "OrderLine:OrderLinePrice_PriceUnits", this.PriceUnits },
                { "OrderLine:OrderLinePriceUnit", this.PriceUnit },
                { "OrderLine:OrderLineTotalAmount", this.TotalAmount },
                { "Tax:OrderLineTaxFK_TaxContextId", this.TaxContextId },
                { "Tax:OrderLineTaxFK_TaxItemId", this.TaxItemId },
                { "Tax:OrderLineTaxFK_TaxRateId", this.TaxRateId }
            };

            // Keeps only entries that have a value; a DateTime equal to DateTime.MinValue is also
            // treated as unset.
            var filteredProperties = properties.Where(kv => kv.Value != null && (!(kv.Value is DateTime) || (DateTime)kv.Value != DateTime.MinValue));

            // With only RentalAgreementID "R1" and OrderLineQuantity 2.5 set, the result is
            // {"SMSRentalAgreementSalesLine":{"SMSRentalAgreementSalesLine:FK_RentalAgreementId":"R1","OrderLine:OrderLineQuantity":2.5}}.
            var sanitizedProperties = new
            {
                SMSRentalAgreementSalesLine = filteredProperties.ToDictionary(kv => kv.Key, kv => kv.Value)
            };

            return JsonConvert.SerializeObject(sanitizedProperties, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
        }
    }
}
