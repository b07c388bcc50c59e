/*
 * Long-backed, with gaps in the values. Implicit members count up from the last explicit value, so
 * IssuedFinancial is 1, IssuedPhysical is 5, Picked is 9, OpenReceipt is 12 and OpenIssue is 13.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine


{
    public enum BelnolioProductTransactionDirection : long
    {
        ReceivedFinancial,

        IssuedFinancial,

        ReceivedPhysical = 4,

        IssuedPhysical,

        Registered = 8,

        Picked,

        ReservedPhysical = 11,

        OpenReceipt,

        OpenIssue,

    }
}
