using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// Sales order line; same payload as a purchase order line.
    /// </summary>
    public class BelnolioSalesOrderLine : BelnolioPurchaseOrderLine
    {
    }
}
