/*
 * Handles purchase orders: a paged, filtered list, get, create, update, delete, a posting call,
 * and locking whose status comes back as EntityLockStatus.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Interface
{
    public interface IPurchaseOrderProvider
    {
        /// <summary>
        /// Takes no skip parameter, and the defaults are page 1 and size 50.
        /// </summary>
        Task<PaginatedResponse<BelnolioPurchaseOrder>> GetListAsync
        (
            BelnolioPurchaseOrderListQuery query,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE
        );

        Task<BelnolioPurchaseOrder> GetAsync
        (
            string id
        );

        Task<BelnolioPurchaseOrder> PostAsync
        (
            BelnolioPurchaseOrder order
        );

        /// <summary>
        /// The argument order is the posting body first, then purchaseOrderId, which is the reverse
        /// of PutAsync's id followed by body.
        /// </summary>
        Task<BelnolioPurchaseOrderPosting> PostingAsync
        (
            BelnolioPurchaseOrderPosting order,
            string purchaseOrderId
        );

        Task<BelnolioPurchaseOrder> PutAsync
        (
            string id,
            BelnolioPurchaseOrder order
        );

        Task DeleteAsync
        (
            string id
        );

        Task<EntityLockStatus> LockAsync(string id);
        /// <summary>
        /// Takes only the id and returns no status, unlike LockAsync.
        /// </summary>
        Task UnlockAsync(string id);
    }
}
