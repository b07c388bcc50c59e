/*
 * Reads suppliers singly by string identifier or as a filtered page.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Supplier.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Supplier.Interface
{
    /// <summary>
    /// Suppliers; skip is accepted alongside page size.
    /// </summary>
    public interface ISupplierProvider
    {
        /// <summary>
        /// The return type is nullable, so a call may complete with null instead of a supplier and
        /// callers must check for it.
        /// </summary>
        Task<BelnolioSupplier?> GetAsync(string id);
        Task<PaginatedResponse<BelnolioSupplier>> GetListAsync(BelnolioSupplierListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0);
    }
}
