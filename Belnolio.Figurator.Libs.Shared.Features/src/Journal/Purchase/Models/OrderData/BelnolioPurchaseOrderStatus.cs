/*
 * Ordered 0 through Invoiced 4 count up, and Canceled is set to 7, which leaves 5 and 6 unnamed.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData
{
    public enum BelnolioPurchaseOrderStatus : long
    {
        Ordered,
        Registered,
        PartReceived,
        Received,
        Invoiced,
        Canceled = 7
    }
}
