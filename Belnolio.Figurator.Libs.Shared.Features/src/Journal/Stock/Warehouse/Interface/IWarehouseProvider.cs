/*
 * Reads warehouses page by page and, for one warehouse given by its string identifier, the product
 * locations filtered by a base list query.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductLocation;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Warehouse.Interface
{
    /// <summary>
    /// Warehouses and the product locations in one warehouse.
    /// </summary>
    public interface IWarehouseProvider
    {
        Task<PaginatedResponse<ProductLocationListResponse>> GetProductLocationsAsync(string warehouseId, BelnolioBaseListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        /// <summary>
        /// The fully qualified type is needed because inside this namespace the bare name Warehouse
        /// resolves to the enclosing Stock.Warehouse namespace, not to the model class.
        /// </summary>
        Task<PaginatedResponse<Features.Warehouse.Models.Warehouse>> GetWarehousesAsync(int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
    }
}
