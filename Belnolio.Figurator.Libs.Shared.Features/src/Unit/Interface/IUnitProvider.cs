/*
 * Lists units as a page filtered by a base list query, with skip defaulting to 0 beside page
 * number and size. There is no call that reads a single unit.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Unit.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Unit.Interface
{
    /// <summary>
    /// Units, one page at a time.
    /// </summary>
    public interface IUnitProvider
    {
        Task<PaginatedResponse<BelnolioUnit>> GetUnitListAsync(BelnolioUnitQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0);
    }
}
