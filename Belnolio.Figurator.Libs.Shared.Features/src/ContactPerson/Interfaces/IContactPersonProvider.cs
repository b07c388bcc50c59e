/*
 * Reads contact persons, either as a paged, filtered list or as one record by id.
 */
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Interfaces
{
    public interface IContactPersonProvider
    {
        Task<PaginatedResponse<BelnolioContactPerson>> GetListAsync
        (
            BelnolioContactPersonListQuery query,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE,
            int skip = 0
        );

        /// <summary>
        /// Looks up a single record by identifier, and unlike the list call it takes no paging
        /// values.
        /// </summary>
        Task<BelnolioContactPerson> GetAsync(string id);
    }
}
