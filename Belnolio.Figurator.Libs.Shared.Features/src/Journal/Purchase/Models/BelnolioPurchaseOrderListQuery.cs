/*
 * Filters a purchase-order list by status, search property and free-text query, with an optional
 * waiting-for-delivery flag. The first two keys are the enum type names.
 */
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models
{
    public class BelnolioPurchaseOrderListQuery
    {
        [JsonProperty("BelnolioPurchaseOrderStatus")]
        public BelnolioPurchaseOrderStatus Status { get; set; }

        [JsonProperty("BelnolioPurchaseOrderSearchProperty")]
        public BelnolioPurchaseOrderSearchProperty SearchProperty { get; set; }

        [JsonProperty("Query")]
        public string Query { get; set; }

        /// <summary>
        /// The false initializer matches the bool default, so an absent key and an explicit false
        /// give the same result.
        /// </summary>
        [JsonProperty("waitingForDelivery")]
        public bool WaitingForDelivery { get; set; } = false;
    }
}
