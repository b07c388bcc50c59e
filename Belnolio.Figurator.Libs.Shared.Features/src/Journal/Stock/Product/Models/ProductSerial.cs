/*
 * Links a serial to a product through Id, description, product and serial references plus change
 * tracking. Every key is stated and matches its property name.
 */
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models
{
    public class ProductSerial
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("FK_ProductId")]
        public string FK_ProductId { get; set; }

        [JsonProperty("FK_SerialId")]
        public string FK_SerialId { get; set; }

        [JsonProperty("ChangeTracking")]
        public ChangeTracking ChangeTracking { get; set; }
    }
}
