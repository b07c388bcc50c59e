/*
 * Fetches pickable work orders from services/workorder/pickableworkorders under the BaseUrl in
 * CustomContext, passing the page number, page size and query text as query parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Interface;
using Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Models;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.WorkOrders;

public class WorkOrderProvider: IWorkOrderProvider
{
    private static readonly string PickableWorkOrdersSuffix = Url.Combine("services", "workorder", "pickableworkorders");
    
    /// <summary>
    /// Returns a bare list rather than a PaginatedResponse, so callers get one page with no total
    /// count and cannot feed it to ProviderHelpers.GetAllEntitiesAsync.
    /// </summary>
    public async Task<List<BelnolioPickableWorkOrders>> GetPickableWorkOrdersAsync(BelnolioPickableWorkOrdersQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        var queryParams = new Dictionary<string, object>
        {
            { "PageNumber", pageNumber },
            { "PageSize", pageSize },
            { "query", query.Query },
        };
        
        // Flurl's default status handling throws FlurlHttpException on a non-success response.
        return await CustomContext.Get<string>("BaseUrl")
            .AppendPathSegments(PickableWorkOrdersSuffix)
            .SetQueryParams(queryParams)
            .GetJsonAsync<List<BelnolioPickableWorkOrders>>();
    }
}
