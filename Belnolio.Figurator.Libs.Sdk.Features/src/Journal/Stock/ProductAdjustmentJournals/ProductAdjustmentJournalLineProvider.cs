/*
 * Reads the lines of one product adjustment journal a page at a time from
 * {BaseUrl}/belnolio/product-adjustment-journals/{journalId}/lines. The constructor fills in the
 * EntityPath and EntityLinePath inherited from EntityLineBaseProvider.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Flurl;
using Flurl.Http;
using Url = Flurl.Url;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductAdjustmentJournals
{
    public sealed class ProductAdjustmentJournalLineProvider :
        EntityLineBaseProvider<ProductAdjustmentJournalLine>,
        IProductAdjustmentJournalLineProvider
    {
        public ProductAdjustmentJournalLineProvider()
        {
            // BaseUrl is read once when the provider is constructed, so it must already be in the
            // context at that point.
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "product-adjustment-journals");

            EntityLinePath = "lines";
        }

        /// <inheritdoc />
        public async Task<PaginatedResponse<ProductAdjustmentJournalLine>> GetListAsync(
            string journalId,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            Dictionary<string, object> queryParams = new Dictionary<string, object>()
            {
                {"PageNumber", pageNumber},
                {"PageSize", pageSize},
            };

            // The "lines" segment is written out here rather than taken from EntityLinePath, so
            // changing EntityLinePath does not change this address. Page 2 of size 10 becomes
            // .../{journalId}/lines?PageNumber=2&PageSize=10.
            return await EntityPath
                    .AppendPathSegments(journalId, "lines")
                    .SetQueryParams(queryParams)
                    .GetJsonAsync<PaginatedResponse<ProductAdjustmentJournalLine>>();
        }
    }
}
