/*
 * Creates, reads, updates and deletes customers, and also gives a paged list filtered by
 * BelnolioCustomerListQuery.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Customer.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Customer.Interface
{
    public interface IBelnolioCustomerProvider
    {
        /// <summary>
        /// If omitted, the paging values are page 1, page size 50 from UrlConstants and skip 0.
        /// </summary>
        Task<PaginatedResponse<BelnolioCustomer>> GetListAsync
        (
            BelnolioCustomerListQuery query,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE,
            int skip = 0
        );

        Task<BelnolioCustomer> GetAsync
        (
            string id
        );

        Task<BelnolioCustomer> PostAsync
        (
            BelnolioCustomer customer
        );

        /// <summary>
        /// The id is passed separately from the customer body.
        /// </summary>
        Task<BelnolioCustomer> PutAsync
        (
            string id,
            BelnolioCustomer customer
        );

        /// <summary>
        /// Returns no value, only completion.
        /// </summary>
        Task DeleteAsync
        (
            string id
        );
    }
}
