/*
 * Reads the lines of one transfer journal in pages. The constructor fills in EntityPath and
 * EntityLinePath for the inherited line operations. GetListAsync appends the journal id and
 * "lines" to EntityPath and deserializes the JSON page.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductTransferJournals;

public sealed class ProductTransferJournalLineProvider : EntityLineBaseProvider<ProductTransferJournalLine>, IProductTransferJournalLineProvider
{
    public ProductTransferJournalLineProvider()
    {
        // EntityPath captures "BaseUrl" from CustomContext at construction, so this instance keeps
        // that URL for its whole lifetime.
        EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"), "belnolio", "product-transfer-journals");
        EntityLinePath = "lines";
    }

    public async Task<PaginatedResponse<ProductTransferJournalLine>> GetListAsync(string journalId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize }
            };
        // For journal "T7" with the default page number, the request is GET
        // {BaseUrl}/belnolio/product-transfer-journals/T7/lines?PageNumber=1&PageSize= followed by
        // the default page size.
        return await EntityPath.AppendPathSegments(journalId, "lines")
            .SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<ProductTransferJournalLine>>();
    }

}
