/*
 * Gives the HTTP calls for stock-take journals on top of a lockable entity base provider, with the
 * constructor setting EntityPath for the inherited operations. GetListAsync fetches a filtered
 * page of list items, and CommitJournalAsync asks the server to commit one journal. Neither method
 * uses EntityPath. Each one reads "BaseUrl" from CustomContext on every call, so those two
 * requests follow the current context value.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductStockTakeJournals;
public sealed class ProductStockTakeJournalProvider : LockableEntitiesBaseProvider<ProductStockTakeJournal>, IProductStockTakeJournalProvider
{
    public ProductStockTakeJournalProvider()
    {
        EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"), "belnolio", "product-stock-take-journals");

    }

    public async Task<PaginatedResponse<ProductStockTakeJournalListItem>> GetListAsync(ProductJournalListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        // The paging values and the three filter fields of ProductJournalListQuery all go into the
        // query string under the names the server reads.
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "posted", query.Posted },
                { "search_field", query.SearchField },
                {"query",query.Query }

            };
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments("belnolio", "product-stock-take-journals").SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<ProductStockTakeJournalListItem>>();
    }

    public async Task<ProductStockTakeJournal> CommitJournalAsync(string id)
    {
       // Sends a PUT with no body to {BaseUrl}/belnolio/product-stock-take-journals/{id}/commit
       // and returns the journal from the response. AllowAnyHttpStatus is not set, so Flurl throws
       // FlurlHttpException on a non-success status.
       return await CustomContext.Get<string>("BaseUrl").AppendPathSegments("belnolio", "product-stock-take-journals", id, "commit").PutAsync().ReceiveJson<ProductStockTakeJournal>();
    }
}
