using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// Sales order list entry; same header fields as the purchase order list entry.
    /// </summary>
    public class BelnolioSalesOrderListItem : BelnolioPurchaseOrderListItem
    {
        [JsonProperty("SalesOrderId")]
        public string SalesOrderId { get; set; }
    }
}
