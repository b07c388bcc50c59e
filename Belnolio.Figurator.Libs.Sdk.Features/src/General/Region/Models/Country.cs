/*
 * Holds a country read from JSON whose keys carry a "Country:" prefix, mapped through JsonProperty
 * attributes.
 */
using Newtonsoft.Json;
namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models
{
    public class Country
    {
        [JsonProperty("Country:CountryId")]
        public string CountryId { get; set; }

        [JsonProperty("Country:Name")]
        public string Name { get; set; }

        [JsonProperty("Country:ISO")]
        public string ISO { get; set; }
    }
}
