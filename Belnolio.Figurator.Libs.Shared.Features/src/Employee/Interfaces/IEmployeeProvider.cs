/*
 * Gives read-only access to employees: a paged, filtered list and a lookup by id, with no create,
 * update or delete.
 */
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Employee.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Employee.Interfaces
{
    public interface IEmployeeProvider
    {
        /// <summary>
        /// If omitted, the paging values default to page 1, size 50 and skip 0.
        /// </summary>
        Task<PaginatedResponse<BelnolioEmployee>> GetListAsync
        (
            BelnolioEmployeeListQuery query,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE,
            int skip = 0
        );

        Task<BelnolioEmployee> GetAsync
        (
            string id
        );
    }
}
