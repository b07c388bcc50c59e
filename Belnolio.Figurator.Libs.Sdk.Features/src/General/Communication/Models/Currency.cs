/*
 * Holds a currency read from JSON whose keys carry a "Currency:" prefix, mapped through
 * JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models
{
    public class Currency
    {
        [JsonProperty("Currency:CurrencyId")]
        public string CurrencyId { get; set; }

        [JsonProperty("Currency:Description")]
        public string Description { get; set; }

        [JsonProperty("Currency:ISO")]
        public string ISO { get; set; }
    }
}
