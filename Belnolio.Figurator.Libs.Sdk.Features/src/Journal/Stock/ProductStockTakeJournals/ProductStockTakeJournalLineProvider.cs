/*
 * Reads the lines of one stock-take journal in pages. The constructor fills in the base provider's
 * EntityPath and EntityLinePath so that inherited operations know the journal and line URLs.
 * GetListAsync builds its own URL from EntityPath and deserializes the JSON page it gets back.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;


namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductStockTakeJournals;

public sealed class ProductStockTakeJournalLineProvider : EntityLineBaseProvider<ProductStockTakeJournalLine>, IProductStockTakeJournalLineProvider
{
    public ProductStockTakeJournalLineProvider()
    {
        // "BaseUrl" is read from CustomContext once, when the object is built, so later changes to
        // that value are not seen by this instance.
        EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"), "belnolio", "product-stock-take-journals");
        EntityLinePath = "lines";
    }


    public async Task<PaginatedResponse<ProductStockTakeJournalLine>> GetListAsync(string journalId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize }
            };
        // For journal "J1", page 2 and size 50, the request is GET
        // {BaseUrl}/belnolio/product-stock-take-journals/J1/lines?PageNumber=2&PageSize=50.
        return await EntityPath.AppendPathSegments(journalId, "lines").SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<ProductStockTakeJournalLine>>();
    }
}
