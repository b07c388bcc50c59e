/*
 * Reads suppliers, either one by id or as a paged and filtered list. The base URL comes from
 * CustomContext on each call, and the shared suffix "belnolio/suppliers" is appended to it.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Supplier.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Supplier.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Supplier;
public class SupplierProvider : ISupplierProvider
{
    static string SupplierUrlSuffix = Url.Combine("belnolio", "suppliers");

    public async Task<BelnolioSupplier?> GetAsync(string id)
    {
        // The call deserializes into a nullable BelnolioSupplier, so a JSON null body comes back
        // as null. A non-success status makes Flurl throw instead.
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(SupplierUrlSuffix, id).GetJsonAsync<BelnolioSupplier?>();
    }

    public async Task<PaginatedResponse<BelnolioSupplier>> GetListAsync(BelnolioSupplierListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
    {

        // Only the page number, the page size and the search text are sent. For page 3, the
        // request is {BaseUrl}/belnolio/suppliers?PageNumber=3&PageSize=…&query=….
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query }
            };
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(SupplierUrlSuffix).SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<BelnolioSupplier>>();
    }
}
