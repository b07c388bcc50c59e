using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models
{
    /// <summary>
    /// Journal header; the shared ProductJournalCommon fields.
    /// </summary>
    public class ProductAdjustmentJournal : ProductJournalCommon
    {
    }
}
