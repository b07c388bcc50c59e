/*
 * Gives the HTTP calls for transfer journals on top of a lockable entity base provider, and the
 * constructor sets EntityPath for the inherited operations. CommitJournalAsync sends a PUT to the
 * journal's commit endpoint, and GetListAsync fetches a filtered, paged list of journal summaries.
 * Both methods rebuild their URL from the current "BaseUrl" in CustomContext instead of using
 * EntityPath.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductTransferJournals;

public class ProductTransferJournalProvider : LockableEntitiesBaseProvider<ProductTransferJournal>,
    IProductTransferJournalProvider
{
    public ProductTransferJournalProvider()
    {
        EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"), "belnolio", "product-transfer-journals");

    }

    public async Task<ProductTransferJournal> CommitJournalAsync(string id)
    {
        // The PUT has no body, and the server's JSON reply is read as the journal. Without
        // AllowAnyHttpStatus, Flurl throws FlurlHttpException when the status is not a success.
        return  await CustomContext.Get<string>("BaseUrl").AppendPathSegments("belnolio", "product-transfer-journals", id, "commit").PutAsync().ReceiveJson<ProductTransferJournal>();
    }

    public async Task<PaginatedResponse<ProductTransferJournalListItem>> GetListAsync(ProductJournalListQuery query,
        int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        // Sends the paging values together with the posted flag, the search field and the search
        // text taken from the query object.
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "posted", query.Posted },
                { "search_field", query.SearchField },
                {"query",query.Query }

            };
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments("belnolio", "product-transfer-journals").SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<ProductTransferJournalListItem>>();
    }
}
