/*
 * Requests one page of company information from the base URL in CustomContext plus a fixed suffix.
 * It sets no AllowAnyHttpStatus and skips FlurlHelper, so an error status is left to Flurl's own
 * handling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
using Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Interface;
using Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Models;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.CompanyInfo
{
    /// <summary>
    /// Company information of the REST API.
    /// </summary>
    public class CompanyInfoProvider : ICompanyInfoProvider
    {
        /// <summary>
        /// Built once for the type by joining API_PREFIX and COMPANY_INFO.
        /// </summary>
        private static readonly string CompanyInfoUrlSuffix = Url.Combine(UrlConstants.API_PREFIX, UrlConstants.COMPANY_INFO);

        public async Task<PaginatedResponse<BelnolioCompanyInfo>> GetListAsync(BelnolioCompanyInfoListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            // The values are dynamic, so the int page values and the string filter share one map.
            // Each key becomes a query name exactly as written.
            var queryParams = new Dictionary<string, dynamic>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query },
            };

            // NullValueHandling.Ignore drops the query entry when query.Query is null, which
            // leaves only the page parameters.
            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CompanyInfoUrlSuffix)
                .SetQueryParams(queryParams, NullValueHandling.Ignore)
                .GetJsonAsync<PaginatedResponse<BelnolioCompanyInfo>>();
        }
    }
}
