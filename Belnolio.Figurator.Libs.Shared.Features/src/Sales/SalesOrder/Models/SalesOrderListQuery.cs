using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// Sales order filters; the purchase order filters plus ReadyToBePicked.
    /// </summary>
    public class SalesOrderListQuery : BelnolioPurchaseOrderListQuery
    {
        public bool ReadyToBePicked { get; set; }
    }
}
