/*
 * Adds no members; it is a ProductJournalLineCommon under a response type name.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    public class ProductJournalLineItemResponse : ProductJournalLineCommon
    {
    }
}
