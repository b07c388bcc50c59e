/*
 * Gives a paged lookup of company information.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Interface
{
    public interface ICompanyInfoProvider
    {
        /// <summary>
        /// When a caller omits them, pageNumber is 1, pageSize is UrlConstants.DEFAULT_PAGE_SIZE
        /// (50) and skip is 0.
        /// </summary>
        Task<PaginatedResponse<BelnolioCompanyInfo>> GetListAsync
        (
            BelnolioCompanyInfoListQuery query,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE,
            int skip = 0
        );


    }
}
