/*
 * Models one stock journal line: product, text and quantity; flat storage, variant, package, size,
 * serial and batch ids; a cause and a work-order reference; change tracking; a dimension
 * selection; and a full nested BelnolioOrderLine. Every property gives an explicit key, so the
 * class's snake-case strategy, with default settings, leaves them as written: "ProductId" stays
 * "ProductId".
 */
using System;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    [JsonObject(NamingStrategyType = typeof(SnakeCaseNamingStrategy))]
    public class ProductJournalLineCommon
    {
        /// <summary>
        /// Id is a Guid while JournalId is a string, so an absent Id leaves Guid.Empty.
        /// </summary>
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("JournalId")]
        public string JournalId { get; set; }

        [JsonProperty("ProductId")]
        public string ProductId { get; set; }

        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }

        [JsonProperty("LocationId")]
        public string LocationId { get; set; }

        [JsonProperty("WarehouseId")]
        public string WarehouseId { get; set; }

        [JsonProperty("VariantId")]
        public string VariantId { get; set; }
        
        [JsonProperty("PackageId")]
        public string PackageId { get; set; }

        [JsonProperty("SizeId")]
        public string SizeId { get; set; }

        [JsonProperty("SerialNumber")]
        public string SerialNumber { get; set; }

        [JsonProperty("BatchId")]
        public string BatchId { get; set; }

        /// <summary>
        /// The key is "DimRequire", the same key BelnolioOrderLine uses, though the property here
        /// is named DimensionsRequired.
        /// </summary>
        [JsonProperty("DimRequire")]
        public string DimensionsRequired { get; set; }

        [JsonProperty("ProductCauseId")]
        public string ProductCauseId { get; set; }

        [JsonProperty("WorkOrderID")]
        public string WorkOrderID { get; set; }
        
        [JsonProperty("ChangeTracking")]
        public ChangeTracking ChangeTracking { get; set; }

        [JsonProperty("DimensionSelection")]
        public BelnolioDimensionSelection BelnolioDimensionSelection { get; set; }

        /// <summary>
        /// The flat location, warehouse, batch and serial ids above are separate from those inside
        /// OrderLine's product dimension. This class copies nothing between them.
        /// </summary>
        [JsonProperty("OrderLine")]
        public BelnolioOrderLine OrderLine { get; set; }
    }
}
