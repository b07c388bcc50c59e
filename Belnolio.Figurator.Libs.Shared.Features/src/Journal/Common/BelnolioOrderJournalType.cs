namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common
{
    /// <summary>
    /// Member order follows the flags in BelnolioPrinted; values are implicit 0 to 7, so reordering
    /// changes them.
    /// </summary>
    public enum BelnolioOrderJournalType
    {
        Proposal,
        Quotation,
        OpenOrder,
        Confirmation,
        PickingList,
        PickRegister,
        Physical,
        Invoice,

    }
}
