/*
 * Reads warehouses and the product locations inside a warehouse as paged JSON. The base URL is
 * taken from CustomContext on every call, and a shared static suffix is appended to it. The
 * location query adds a search text, while the warehouse list sends only paging values.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductLocation;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Warehouse.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Warehouse.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.Warehouse;
public class WarehouseProvider : IWarehouseProvider
{
    /// <summary>
    /// Built once per type as "belnolio/warehouses" and shared by both methods, so a change here
    /// moves both endpoints.
    /// </summary>
    static string WarehouseSuffix = Url.Combine("belnolio", "warehouses");

    public async Task<PaginatedResponse<ProductLocationListResponse>> GetProductLocationsAsync(string warehouseId, BelnolioBaseListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query }
            };
        // For warehouse "W1", page 1 and query "A", the request is GET
        // {BaseUrl}/belnolio/warehouses/W1/product-locations?PageNumber=1&PageSize=…&query=A.
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(WarehouseSuffix, warehouseId, "product-locations").SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<ProductLocationListResponse>>();
    }

    /// <summary>
    /// The return type uses the fully qualified Warehouse model because the namespace of this class
    /// already ends in a segment named Warehouse.
    /// </summary>
    public async Task<PaginatedResponse<Belnolio.Figurator.Libs.Shared.Features.Warehouse.Models.Warehouse>> GetWarehousesAsync(int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize }
            };
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(WarehouseSuffix).SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<Belnolio.Figurator.Libs.Shared.Features.Warehouse.Models.Warehouse>>();
    }
}
