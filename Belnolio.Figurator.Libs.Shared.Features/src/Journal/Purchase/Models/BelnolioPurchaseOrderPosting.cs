/*
 * Groups a journal id, an order status, a document number and the order's lines. Only JournalId
 * gives an explicit key; the other keys default to the property names.
 */
using System;
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models
{
    public class BelnolioPurchaseOrderPosting
    {
        [Newtonsoft.Json.JsonProperty("JournalId")]
        public Guid JournalId { get; set; }

        public BelnolioPurchaseOrderStatus OrderStatus { get; set; }

        public string DocumentNumber { get; set; }

        public List<BelnolioPurchaseOrderLine> Lines { get; set; }
    }
}
