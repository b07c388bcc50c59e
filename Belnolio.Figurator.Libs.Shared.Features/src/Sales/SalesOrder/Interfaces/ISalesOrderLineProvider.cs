/*
 * Creates, reads, updates, deletes and lists page by page the lines of one sales order, and each
 * call names the order by its string identifier.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces
{
    /// <summary>
    /// Lines are addressed under their sales order, so every call takes the order identifier.
    /// </summary>
    public interface ISalesOrderLineProvider
    {
        Task<PaginatedResponse<BelnolioSalesOrderLine>> GetListAsync(string salesOrderId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<BelnolioSalesOrderLine> GetAsync(string salesOrderId, string lineId);
        Task<BelnolioSalesOrderLine> PostAsync(string salesOrderId, BelnolioSalesOrderLine line);
        /// <summary>
        /// The order identifier comes first, then the line identifier, then the body. Swapping the
        /// two identifiers still compiles, since both are strings.
        /// </summary>
        Task<BelnolioSalesOrderLine> PutAsync(string salesOrderId, string lineId, BelnolioSalesOrderLine line);
        Task DeleteAsync(string salesOrderId, string lineId);
    }
}
