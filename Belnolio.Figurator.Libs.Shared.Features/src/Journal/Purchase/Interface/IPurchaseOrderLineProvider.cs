/*
 * Manages the lines of one purchase order. Every call names the order by purchaseOrderId, and
 * calls on a single line also name it by lineId.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Interface
{
    public interface IPurchaseOrderLineProvider
    {
        /// <summary>
        /// Pages lines with page 1 and size 50 by default. Unlike most list calls here, it takes no
        /// skip or query.
        /// </summary>
        Task<PaginatedResponse<BelnolioPurchaseOrderLine>> GetListAsync
        (
            string purchaseOrderId,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE
        );

        Task<BelnolioPurchaseOrderLine> GetAsync
        (
            string purchaseOrderId,
            string lineId
        );

        Task<BelnolioPurchaseOrderLine> PostAsync
        (
            string purchaseOrderId,
            BelnolioPurchaseOrderLine belnolioPurchaseOrderLine
        );

        Task<BelnolioPurchaseOrderLine> PutAsync
        (
            string purchaseOrderId,
            string lineId,
            BelnolioPurchaseOrderLine belnolioPurchaseOrderLine
        );

        /// <summary>
        /// Completes with no value.
        /// </summary>
        Task DeleteAsync
        (
            string purchaseOrderId,
            string lineId
        );
    }
}
