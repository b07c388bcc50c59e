using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models
{
    /// <summary>
    /// Journal line; the shared ProductJournalLineCommon fields.
    /// </summary>
    public class ProductTransferJournalLine : ProductJournalLineCommon
    {
    }
}
