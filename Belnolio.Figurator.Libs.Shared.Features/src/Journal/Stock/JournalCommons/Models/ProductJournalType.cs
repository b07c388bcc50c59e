/*
 * Adjustment is 0, which is the value of any unset field of this type.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    public enum ProductJournalType
    {
        Adjustment,
        Transfer,
        StockTake,
    }
}
