/*
 * Fetches employees from belnolio/employees under the CustomContext base URL, either by id or as a
 * page matching a text query. Each call reads the base URL from the context again, so a changed
 * base URL takes effect on the next request. Flurl throws on a non-success status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Employee.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Employee.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Employee
{
    public class EmployeeProvider : IEmployeeProvider
    {
        private static readonly string EmployeeUrlSuffix = Url.Combine("belnolio", "employees");

        public async Task<BelnolioEmployee> GetAsync(string id)
        {
            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(EmployeeUrlSuffix, id)
                .GetJsonAsync<BelnolioEmployee>();
        }

        public async Task<PaginatedResponse<BelnolioEmployee>> GetListAsync(BelnolioEmployeeListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            // PageNumber and PageSize are always sent. A null query.Query is dropped by
            // NullValueHandling.Ignore, so no query key appears in the URL.
            var queryParams = new Dictionary<string, dynamic>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query },
            };

            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(EmployeeUrlSuffix)
                .SetQueryParams(queryParams, NullValueHandling.Ignore)
                .GetJsonAsync<PaginatedResponse<BelnolioEmployee>>();
        }
    }
}
