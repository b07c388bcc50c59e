/*
 * Works on sales orders under {BaseUrl}/belnolio/sales-orders, which is set once in the
 * constructor. It offers a filtered, paged list, posting, fetching the latest journal of a given
 * type as text, and two id-based GET calls whose replies are not read. Apart from the list, each
 * call allows any status and passes the response to HandleFlurlResponseExceptions before anything
 * is read from it.
 */
using System;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Flurl;
using Flurl.Http;
using Url = Flurl.Url;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.SalesOrders
{
    public sealed class SalesOrderProvider : LockableEntitiesBaseProvider<BelnolioSalesOrder>, ISalesOrderProvider
    {
        public SalesOrderProvider()
        {
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "sales-orders");
        }

        public async Task<PaginatedResponse<BelnolioSalesOrderListItem>> GetListAsync(SalesOrderListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            // The status filter is sent as SalesOrderStatus, not Status, while SearchProperty,
            // ReadyToBePicked and Query keep their property names. query must not be null, since
            // its members are read first.
            var queryParams = new
            {
                PageNumber = pageNumber,
                PageSize = pageSize,
                SalesOrderStatus = query.Status,
                query.SearchProperty,
                query.ReadyToBePicked,
                query.Query
            };

            // The list returns BelnolioSalesOrderListItem entries rather than full
            // BelnolioSalesOrder objects.
            return await EntityPath.SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<BelnolioSalesOrderListItem>>();
        }

        public async Task<BelnolioSalesOrderPosting> PostingAsync(BelnolioSalesOrderPosting posting, string id)
        {
            // Posts to .../sales-orders/{id}/posting and returns the posting that the service
            // sends back.
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(id, "posting")
                    .AllowAnyHttpStatus()
                    .PostJsonAsync(posting);

            await response.HandleFlurlResponseExceptions();

            return await response.GetJsonAsync<BelnolioSalesOrderPosting>();
        }

        public async Task<string> LatestJournal(string id, BelnolioOrderJournalType journalType)
        {
            // The anonymous member's name becomes the parameter name, so the request is
            // .../{id}/latest-journal?journalType=..., with the enum value as Flurl formats it.
            var queryParams = new
            {
                journalType
            };

            IFlurlResponse response =
                await EntityPath.AppendPathSegments(id, "latest-journal")
                    .SetQueryParams(queryParams)
                    .AllowAnyHttpStatus()
                    .GetAsync();

            await response.HandleFlurlResponseExceptions();

            // The body is returned as raw text, not deserialised from JSON.
            return await response.GetStringAsync();
        }

        public async Task FraktExport(string id)
        {
            // Only the status of .../{id}/frakt-export is checked, and the response body is
            // discarded.
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(id, "frakt-export")
                    .AllowAnyHttpStatus()
                    .GetAsync();

            await response.HandleFlurlResponseExceptions();
        }

        public async Task DeliveryNote(string id)
        {
            // This print address puts the id last, as in .../sales-orders/print/deliveryNote/{id},
            // unlike the other calls, which put the id first. The body is not read.
            IFlurlResponse response =
                await EntityPath.AppendPathSegments("print", "deliveryNote", id)
                    .AllowAnyHttpStatus()
                    .GetAsync();

            await response.HandleFlurlResponseExceptions();
        }
    }
}
