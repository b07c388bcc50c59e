/*
 * Fields for purchase order search, from BookingNo at 0 through SupplierOrderNo at 3.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData
{
    public enum BelnolioPurchaseOrderSearchProperty
    {
        BookingNo,

        SupplierNo,

        SupplierName,

        SupplierOrderNo
    }
}
