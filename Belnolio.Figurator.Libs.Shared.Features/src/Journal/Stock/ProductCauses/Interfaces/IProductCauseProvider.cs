/*
 * Declares one paged read of product causes.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Interfaces
{
    /// <summary>
    /// Product causes, one page at a time.
    /// </summary>
    public interface IProductCauseProvider
    {
        /// <summary>
        /// Filtered by the base Query of ProductCauseQuery. Paging starts at page 1 with
        /// DEFAULT_PAGE_SIZE unless other values are given. The name lacks the Async suffix that
        /// the other providers use.
        /// </summary>
        Task<PaginatedResponse<BelnolioProductCause>> GetProductCauses(ProductCauseQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
    }
}
