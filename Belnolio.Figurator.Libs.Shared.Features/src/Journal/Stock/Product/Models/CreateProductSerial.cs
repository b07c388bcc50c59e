/*
 * Sends one serial value under the lowercase "serial" key.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models
{
    public class CreateProductSerial
    {
        [JsonProperty("serial")]
        public string Serial { get; set; }
    }
}
