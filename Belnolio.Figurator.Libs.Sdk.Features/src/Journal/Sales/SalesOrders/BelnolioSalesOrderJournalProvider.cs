/*
 * Reads sales order journals from {BaseUrl}/belnolio/sales-order-journals, either one by Guid or
 * as a filtered page. EntityPath is built once in the constructor but has a public setter, so a
 * caller can point the provider at another address before calling it.
 */
using System;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Flurl;
using Flurl.Http;
using Url = Flurl.Url;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.SalesOrders
{
    public sealed class BelnolioSalesOrderJournalProvider : IBelnolioSalesOrderJournalProvider
    {
        public string EntityPath { get; set; }

        public BelnolioSalesOrderJournalProvider()
        {
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "sales-order-journals"
            );
        }

        /// <summary>
        /// id is formatted into the path, as in .../sales-order-journals/{id}. The status goes
        /// through HandleFlurlResponseExceptions before the body is deserialised.
        /// </summary>
        public async Task<BelnolioSalesOrderJournal> GetAsync(Guid id)
        {
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(id)
                    .AllowAnyHttpStatus()
                    .GetAsync();

            await response.HandleFlurlResponseExceptions();

            return await response.GetJsonAsync<BelnolioSalesOrderJournal>();
        }

        public async Task<PaginatedResponse<BelnolioSalesOrderJournal>> GetListAsync(SalesOrderJournalListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            // Sends PageNumber, PageSize, JournalType and Query. Unlike GetAsync, an error status
            // here goes through Flurl's default handling.
            var queryParams = new
            {
                PageNumber = pageNumber,
                PageSize = pageSize,
                JournalType = query.JournalType,
                query.Query
            };

            return await EntityPath.SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<BelnolioSalesOrderJournal>>();
        }
    }
}
