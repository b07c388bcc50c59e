using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models
{
    /// <summary>
    /// Journal line; the shared ProductJournalLineCommon fields.
    /// </summary>
    public class ProductAdjustmentJournalLine : ProductJournalLineCommon
    {
    }
}
