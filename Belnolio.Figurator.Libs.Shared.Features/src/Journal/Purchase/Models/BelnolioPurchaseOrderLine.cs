/*
 * Wraps a shared BelnolioOrderLine under the "OrderLine" key and adds the purchase-order
 * reference, id, project cost type, status and change tracking. FK_PurchaseOrderId is a string,
 * but Id is a Guid, so an absent "Id" key leaves Guid.Empty. The list item names its id key "ID",
 * not "Id".
 */
using System;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models
{
    public class BelnolioPurchaseOrderLine
    {
        [JsonProperty("OrderLine")]
        public BelnolioOrderLine BelnolioOrderLine { get; set; }

        [JsonProperty("FK_PurchaseOrderId")]
        public string FK_PurchaseOrderId { get; set; }

        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("FK_ProjectCostTypeId")]
        public string FK_ProjectCostTypeId { get; set; }

        [JsonProperty("Status")]
        public BelnolioPurchaseOrderStatus Status { get; set; }

        [JsonProperty("ChangeTracking")]
        public ChangeTracking ChangeTracking { get; set; }
    }
}
