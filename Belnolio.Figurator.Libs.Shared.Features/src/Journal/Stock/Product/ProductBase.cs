/*
 * Holds the shared product fields: ids, names, units, codes, five free texts, stock figures,
 * standard locations and change tracking. All properties except ChangeTracking are virtual, so
 * derived classes can override them.
 */
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    public class ProductBase
    {
        [JsonProperty("Id")]
        public virtual string Id { get; set; }

        [JsonProperty("Name")]
        public virtual string Name { get; set; }

        [JsonProperty("Description")]
        public virtual string Description { get; set; }

        [JsonProperty("StockUnit")]
        public virtual string StockUnit { get; set; }

        [JsonProperty("Ean")]
        public virtual string Ean { get; set; }

        [JsonProperty("Barcode")]
        public virtual string Barcode { get; set; }

        [JsonProperty("AllowNegative")]
        public virtual bool AllowNegative { get; set; }

        [JsonProperty("Text1")]
        public virtual string Text1 { get; set; }
        
        [JsonProperty("Text2")]
        public virtual string Text2 { get; set; }

        [JsonProperty("Text3")]
        public virtual string Text3 { get; set; }

        [JsonProperty("Text4")]
        public virtual string Text4 { get; set; }

        [JsonProperty("Text5")]
        public virtual string Text5 { get; set; }

        [JsonProperty("BaseUnit")]
        public virtual string BaseUnit { get; set; }

        /// <summary>
        /// Ignore leaves the stock figures out of the JSON when they equal the default:
        /// PhysicalStock 0 is omitted, 0.5 is written.
        /// </summary>
        [JsonProperty("FreePhysicalStock", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public virtual decimal FreePhysicalStock { get; set; }

        [JsonProperty("PhysicalStock", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public virtual decimal PhysicalStock { get; set; }

        /// <summary>
        /// Ignore also applies here: a null list is omitted, but an empty list is written because
        /// it is not the default null.
        /// </summary>
        [JsonProperty("ProductStandardLocations", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public virtual List<ProductStandardLocation> ProductStandardLocations { get; set; }

        /// <summary>
        /// ChangeTracking is the one non-virtual property, so a derived class cannot override it.
        /// </summary>
        [JsonProperty("ChangeTracking")]
        public ChangeTracking ChangeTracking { get; set; }
    }
}
