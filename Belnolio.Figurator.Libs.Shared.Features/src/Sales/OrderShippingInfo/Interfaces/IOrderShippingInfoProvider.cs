/*
 * Creates, reads, updates, deletes and lists page by page the shipping information of one sales
 * order. Every call takes the whole BelnolioSalesOrder object rather than its identifier.
 */
using System.Threading.Tasks;
using System;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Interfaces
{
    /// <summary>
    /// Shipping information, addressed under its sales order.
    /// </summary>
    public interface IOrderShippingInfoProvider
    {
        Task<PaginatedResponse<BelnolioOrderShippingInfo>> GetListAsync(BelnolioSalesOrder salesOrder, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        /// <summary>
        /// Shipping entries are keyed by Guid, whereas sales orders and their lines use string
        /// identifiers.
        /// </summary>
        Task<BelnolioOrderShippingInfo> GetAsync(BelnolioSalesOrder salesOrder, Guid id);
        Task<BelnolioOrderShippingInfo> PostAsync(BelnolioSalesOrder salesOrder, BelnolioOrderShippingInfo shippingInfo);
        /// <summary>
        /// The identifier comes before the body, the same order as the other providers' PutAsync.
        /// </summary>
        Task<BelnolioOrderShippingInfo> PutAsync(BelnolioSalesOrder salesOrder, Guid id, BelnolioOrderShippingInfo shippingInfo);
        Task DeleteAsync(BelnolioSalesOrder salesOrder, Guid id);
    }
}
