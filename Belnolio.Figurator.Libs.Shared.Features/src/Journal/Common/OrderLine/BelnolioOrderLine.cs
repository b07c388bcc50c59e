/*
 * Models one order line for JSON exchange. It nests delivery address, dimension, product
 * dimension, tax and price objects beside flat quantities, amounts, dates, foreign-key ids and
 * print flags. Every property names its JSON key explicitly, and several keys drop the C# prefix:
 * BelnolioTax travels as "Tax" and FK_UnitId as "UnitId", while FK_ProductId keeps "FK_ProductId".
 * When a key is missing, the nested object stays null and value fields keep 0, false or
 * DateTime.MinValue.
 */
using System;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    public class BelnolioOrderLine
    {
        [JsonProperty("BackToBackStatus")]
        public long BackToBackStatus { get; set; }

        [JsonProperty("DeliveryAddress")]
        public BelnolioDeliveryAddress BelnolioDeliveryAddress { get; set; }

        [JsonProperty("Dimension")]
        public BelnolioDimension BelnolioDimension { get; set; }

        /// <summary>
        /// Deserialization fills BelnolioProductDimension. That type has no attributes of its own,
        /// so its inner keys are its property names.
        /// </summary>
        [JsonProperty("ProductDimension")]
        public BelnolioProductDimension BelnolioProductDimension { get; set; }

        [JsonProperty("Tax")]
        public BelnolioTax BelnolioTax { get; set; }

        [JsonProperty("PriceEntity")]
        public BelnolioPriceEntity BelnolioPriceEntity { get; set; }

        /// <summary>
        /// Quantity, PriceUnit and ConversionFactor are decimals here, so a value like 2.5 fits.
        /// OrderLine holds the same three as ints.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }

        [JsonProperty("Price_PriceUnits")]
        public decimal Price_PriceUnits { get; set; }

        [JsonProperty("PriceUnit")]
        public decimal PriceUnit { get; set; }

        [JsonProperty("EstimatedCostPrice")]
        public decimal EstimatedCostPrice { get; set; }

        [JsonProperty("TotalAmount")]
        public decimal TotalAmount { get; set; }

        [JsonProperty("ConversionFactor")]
        public decimal ConversionFactor { get; set; }

        /// <summary>
        /// No converter is set on either date, so the date format follows the serializer settings
        /// in use.
        /// </summary>
        [JsonProperty("DeliveryDate")]
        public DateTime DeliveryDate { get; set; }

        [JsonProperty("DeliveryRemainder")]
        public decimal DeliveryRemainder { get; set; }

        /// <summary>
        /// The JSON key has no FK_ prefix. Renaming the property keeps the wire format, but editing
        /// this string changes it.
        /// </summary>
        [JsonProperty("FinanceAccountId")]
        public string FK_FinanceAccountId { get; set; }

        /// <summary>
        /// Unlike the other foreign keys, this one keeps its FK_ prefix in JSON.
        /// </summary>
        [JsonProperty("FK_ProductId")]
        public string FK_ProductId { get; set; }

        [JsonProperty("UnitId")]
        public string FK_UnitId { get; set; }

        /// <summary>
        /// QuantityToPick, PickedRegisteredQuantity and ReservedQuantity are independent decimals,
        /// and no property here derives one from another.
        /// </summary>
        [JsonProperty("QuantityToPick")]
        public decimal QuantityToPick { get; set; }

        [JsonProperty("OrderDate")]
        public DateTime OrderDate { get; set; }

        [JsonProperty("ReferenceNumber")]
        public string ReferenceNumber { get; set; }

        [JsonProperty("DimRequire")]
        public string DimRequire { get; set; }

        /// <summary>
        /// TaxPercentStr is a string, so the serializer does no numeric parsing of the tax percent.
        /// </summary>
        [JsonProperty("TaxPercentStr")]
        public string TaxPercentStr { get; set; }

        [JsonProperty("SortField")]
        public decimal SortField { get; set; }

        [JsonProperty("TotalAmountCompanyCurrency")]
        public decimal TotalAmountCompanyCurrency { get; set; }

        [JsonProperty("TotalAmountInclTAXExternal")]
        public decimal TotalAmountInclTAXExternal { get; set; }

        [JsonProperty("UpdateLineAmount")]
        public decimal UpdateLineAmount { get; set; }

        [JsonProperty("UpdateLineAmountInclTax")]
        public decimal UpdateLineAmountInclTax { get; set; }

        [JsonProperty("LineText")]
        public string LineText { get; set; }

        [JsonProperty("UpdateNow")]
        public decimal UpdateNow { get; set; }

        [JsonProperty("PickedRegisteredQuantity")]
        public decimal PickedRegisteredQuantity { get; set; }

        [JsonProperty("ReservedQuantity")]
        public decimal ReservedQuantity { get; set; }

        [JsonProperty("AssetId")]
        public string FK_AssetId { get; set; }

        /// <summary>
        /// The key ends in uppercase "ID", unlike "AssetId" above, so edit key strings exactly as
        /// written.
        /// </summary>
        [JsonProperty("ServiceObjectID")]
        public string FK_ServiceObjectID { get; set; }

        [JsonProperty("TransactionID")]
        public string TransactionID { get; set; }

        [JsonProperty("TransportUnitId")]
        public string FK_TransportUnitId { get; set; }

        [JsonProperty("PrintPickRegister")]
        public bool PrintPickRegister { get; set; }

        [JsonProperty("PrintPhysical")]
        public bool PrintPhysical { get; set; }

        [JsonProperty("PrintExternal")]
        public bool PrintExternal { get; set; }
    }
}
