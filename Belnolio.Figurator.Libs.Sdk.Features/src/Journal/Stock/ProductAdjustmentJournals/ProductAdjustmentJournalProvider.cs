/*
 * Lists product adjustment journals with filters and commits a journal, on
 * {BaseUrl}/belnolio/product-adjustment-journals. Both methods build that address from the
 * context's BaseUrl at call time instead of using the EntityPath set in the constructor. Neither
 * sets AllowAnyHttpStatus, so errors follow Flurl's default handling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Flurl;
using Flurl.Http;
using Url = Flurl.Url;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductAdjustmentJournals
{
    public sealed class ProductAdjustmentJournalProvider : LockableEntitiesBaseProvider<ProductAdjustmentJournal>, IProductAdjustmentJournalProvider
    {
        public ProductAdjustmentJournalProvider()
        {
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "product-adjustment-journals");
        }

        /// <inheritdoc />
        public async Task<PaginatedResponse<ProductAdjustmentJournalListItem>> GetListAsync(ProductJournalListQuery query, int pageNumber = 1 , int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            // These filters use lowercase keys (posted, search_field and query) alongside
            // PageNumber and PageSize. query must not be null, since its members are read while
            // the dictionary is built.
            Dictionary<string, object> queryParams = new Dictionary<string, object>()
            {
                {"PageNumber", pageNumber},
                {"PageSize", pageSize},
                { "posted", query.Posted },
                { "search_field", query.SearchField },
                { "query", query.Query }
            };

            return await CustomContext.Get<string>("BaseUrl")
                    .AppendPathSegments("belnolio", "product-adjustment-journals")
                    .SetQueryParams(queryParams)
                    .GetJsonAsync<PaginatedResponse<ProductAdjustmentJournalListItem>>();
        }

        public async Task<ProductAdjustmentJournal> CommitJournalAsync(string id)
        {
            // Commits the journal by sending a PUT with no body to .../{id}/commit. It returns the
            // journal deserialised from the reply.
            return await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments("belnolio", "product-adjustment-journals", id, "commit")
                .PutAsync(null)
                .ReceiveJson<ProductAdjustmentJournal>();
        }
    }
}
