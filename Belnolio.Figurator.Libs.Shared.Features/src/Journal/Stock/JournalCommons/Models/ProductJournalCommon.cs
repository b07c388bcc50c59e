/*
 * Holds a stock journal's header fields, its lines and change tracking.
 */
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    /// <summary>
    /// The snake-case strategy renames only properties without an explicit key: Id, Posted, Name
    /// and Lines travel as "id", "posted", "name" and "lines". JournalId and ChangeTracking keep
    /// the keys they state.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(SnakeCaseNamingStrategy))]
    public class ProductJournalCommon
    {
        public string Id { get; set; }

        [JsonProperty("JournalId")]
        public string JournalId { get; set; }

        public bool Posted { get; set; }

        public string Name { get; set; }
        
        public List<ProductJournalLineCommon> Lines { get; set; }

        [JsonProperty("ChangeTracking")]
        public ChangeTracking ChangeTracking { get; set; }
    }
}
