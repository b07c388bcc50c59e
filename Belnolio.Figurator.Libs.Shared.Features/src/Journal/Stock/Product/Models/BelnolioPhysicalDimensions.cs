/*
 * Holds a product's height, length, weight, width and net weight as decimals. Each key matches its
 * property name, and a missing key leaves zero.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models
{
    public class BelnolioPhysicalDimensions
    {
        [JsonProperty("Height")]
        public decimal Height { get; set; }

        [JsonProperty("Length")]
        public decimal Length { get; set; }

        [JsonProperty("Weight")]
        public decimal Weight { get; set; }

        [JsonProperty("Width")]
        public decimal Width { get; set; }

        [JsonProperty("NetWeight")]
        public decimal NetWeight { get; set; }
    }
}
