/*
 * List-query filter with one nullable Query string, serialized under the JSON name Query.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Common.Models
{
    public class BelnolioBaseListQuery
    {
        /// <example>
        /// Name_1,Name_2,Name_3,Name_4,Name_5,Udf_1,Udf_2,Udf_3,Udf_4,Udf_5,Udf_6,Udf_7,Udf_8,Udf_9,Udf_10
        /// </example>
        [JsonProperty("Query")]
        public string? Query { get; set; }



    }
}
