/*
 * Holds a language read from JSON keys prefixed "Language:", mapped through JsonProperty
 * attributes.
 */
using Newtonsoft.Json;
namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models
{
    public class Language
    {
        [JsonProperty("Language:LanguageId")]
        public string LanguageId { get; set; }

        [JsonProperty("Language:Description")]
        public string Description { get; set; }
    }
}
