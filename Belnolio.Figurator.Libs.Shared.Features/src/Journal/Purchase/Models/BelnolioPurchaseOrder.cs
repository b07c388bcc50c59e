/*
 * Extends the purchase-order list item with a document number and the order's lines.
 */
using System.Collections.Generic;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models
{
    public class BelnolioPurchaseOrder : BelnolioPurchaseOrderListItem
    {
        public string DocumentNumber { get; set; }

        public List<BelnolioPurchaseOrderLine> Lines { get; set; }
    }
}
