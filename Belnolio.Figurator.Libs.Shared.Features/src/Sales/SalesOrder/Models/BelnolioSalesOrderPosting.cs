using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// Posting request and result for a sales order; same shape as a purchase order posting.
    /// </summary>
    public class BelnolioSalesOrderPosting : BelnolioPurchaseOrderPosting
    {
    }
}
