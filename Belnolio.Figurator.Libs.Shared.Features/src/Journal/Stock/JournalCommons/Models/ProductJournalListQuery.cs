/*
 * Searches stock journals by one field and a query, filtered by posted state. The keys are
 * lowercase: "search_field", "query", "posted". ProductListQuery adds a StringEnumConverter to its
 * search_field, but this property has none.
 */
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Enums;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    public class ProductJournalListQuery
    {
        [JsonProperty("search_field")]
        public ProductJournalSearchField SearchField { get; set; }

        [JsonProperty("query")]
        public string Query { get; set; }

        [JsonProperty("posted")]
        public bool Posted { get; set; }
    }
}
