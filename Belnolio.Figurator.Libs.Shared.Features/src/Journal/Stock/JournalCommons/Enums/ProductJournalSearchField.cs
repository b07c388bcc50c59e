/*
 * None is 0, so an unset field means no search field.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Enums
{
    public enum ProductJournalSearchField
    {
        None,
        JournalId,
        JournalType
    }
}
