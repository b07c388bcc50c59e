using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Models
{
    /// <summary>
    /// Journal header; the shared ProductJournalCommon fields.
    /// </summary>
    public class ProductStockTakeJournal : ProductJournalCommon
    {
    }
}
