using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models
{
    /// <summary>
    /// Journal list entry; the shared ProductJournalListResponse fields.
    /// </summary>
    public class ProductTransferJournalListItem : ProductJournalListResponse
    {
    }
}
