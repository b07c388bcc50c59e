/*
 * Builds the request URL from the current "BaseUrl" in CustomContext on each call. It sends the
 * page number, the page size and the search text from ProductCauseQuery as query parameters.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Providers
{
    /// <summary>
    /// Lists product causes from the "belnolio/product-causes" endpoint with server-side paging.
    /// </summary>
    public class ProductCauseProvider : IProductCauseProvider
    {

        /// <summary>
        /// This suffix is combined once per type. For page 1, the request is GET
        /// {BaseUrl}/belnolio/product-causes?PageNumber=1&amp;PageSize=…&amp;query=….
        /// </summary>
        static string ProductCauseSuffix = Url.Combine("belnolio", "product-causes");
        public async Task<PaginatedResponse<BelnolioProductCause>> GetProductCauses(ProductCauseQuery query,
            int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query }
            };
            return await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(ProductCauseSuffix)
                .SetQueryParams(queryParams)
                .GetJsonAsync<PaginatedResponse<BelnolioProductCause>>();
        }

    }
}
