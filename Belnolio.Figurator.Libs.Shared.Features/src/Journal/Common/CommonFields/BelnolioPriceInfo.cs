/*
 * Four strings that name an entity and its key. EntityKeyString is the only one declared
 * non-nullable.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioPriceInfo
    {


        public string? TranslatedEntityName { get; set; }


        public string? KeyValue { get; set; }


        public string? RefEntityName { get; set; }


        public string EntityKeyString { get; set; }


    }
}
