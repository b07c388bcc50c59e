/*
 * Four entity-reference strings carried under BelnolioOrderLine's "PriceEntity" key. Its keys
 * default to the property names.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    public class BelnolioPriceEntity
    {
        public string TranslatedEntityName { get; set; }

        public string KeyValue { get; set; }

        public string RefEntityName { get; set; }

        public string EntityKeyString { get; set; }
    }
}
