/*
 * Fetches one page of units from the belnolio/units endpoint under the BaseUrl in CustomContext.
 * It sends the page number, page size and query text as query parameters and returns the parsed
 * page with its pagination metadata.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Unit.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Unit.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Unit;

public class UnitProvider : IUnitProvider
{
    private static readonly string UnitsSuffix = Url.Combine("belnolio", "units");
    
    public async Task<PaginatedResponse<BelnolioUnit>> GetUnitListAsync(BelnolioUnitQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
    {
        // query must not be null, since query.Query is read here; PageNumber, PageSize and query
        // are the parameter names the endpoint receives.
        var queryParams = new Dictionary<string, object>
        {
            { "PageNumber", pageNumber },
            { "PageSize", pageSize },
            { "query", query.Query },
        };

        return await CustomContext.Get<string>("BaseUrl")
            .AppendPathSegments(UnitsSuffix)
            .SetQueryParams(queryParams)
            .GetJsonAsync<PaginatedResponse<BelnolioUnit>>();
    }
}
