/*
 * Describes a journal in a list, with tracking, dimension selection, type and ids. The three FK_
 * properties are typed object, so they take whatever JSON value arrives, and callers must check
 * the runtime type before use. No property states a key, so keys default to property names.
 */
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    public class ProductJournalListResponse
    {
        public ChangeTracking ChangeTracking { get; set; }

        public BelnolioDimensionSelection BelnolioDimensionSelection { get; set; }

        public int JournalType { get; set; }

        public object FK_Journal { get; set; }

        public object FK_NumberSequenceVoucher { get; set; }

        public object FK_WarehouseIdDefault { get; set; }

        public string Id { get; set; }

        public string JournalId { get; set; }

        public string Name { get; set; }
    }
}
