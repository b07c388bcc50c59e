/*
 * Searches products by one field and a query string, sent under the keys "search_field" and
 * "query".
 */
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    public class ProductListQuery
    {
        /// <summary>
        /// StringEnumConverter writes and reads SearchField as the enum member name, not its
        /// number.
        /// </summary>
        [JsonProperty("search_field")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ProductSearchField SearchField { get; set; }

        [JsonProperty("query")]
        public string Query { get; set; }
    }
}
