/*
 * Long-backed: RequestForProposal is 0, RequestForQuote is 1 and PurchaseOrder is 2.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData
{
    public enum BelnolioPurchaseOrderType : long
    {
        RequestForProposal,
        RequestForQuote,
        PurchaseOrder
    }
}
