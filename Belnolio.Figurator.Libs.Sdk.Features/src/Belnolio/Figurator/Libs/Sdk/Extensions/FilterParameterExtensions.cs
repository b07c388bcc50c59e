/*
 * Turns filters into one query parameter named filter whose value is a JSON array; each element
 * holds Field, Value and the Operator enum member's name. For example Field Name, Value A,
 * Operator Contains gives [{"Field":"Name","Value":"A","Operator":"Contains"}], and an empty
 * sequence gives [].
 */
namespace Belnolio.Figurator.Libs.Sdk.Extensions
{
    using Belnolio.Figurator.Libs.Sdk.Helpers;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Linq;

    public static class FilterParameterExtensions
    {
        public static IDictionary<string, string> ToQueryParameters(this IEnumerable<FilterParameter> filters)
        {
            var json = JsonConvert.SerializeObject(
                filters
                    .Select(filter => new { filter.Field, filter.Value, Operator = filter.Operator.ToString() })
                    .ToList()
            );

            return new Dictionary<string, string>
            {
                { "filter", json },
            };
        }
    }
}
