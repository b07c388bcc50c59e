/*
 * Reads the lines of one sales order a page at a time from
 * {BaseUrl}/belnolio/sales-orders/{salesOrderId}/lines. It uses the EntityPath and EntityLinePath
 * inherited from EntityLineBaseProvider, which are set in its constructor.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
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
    public sealed class SalesOrderLineProvider :
        EntityLineBaseProvider<BelnolioSalesOrderLine>,
        ISalesOrderLineProvider
    {
        public SalesOrderLineProvider()
        {
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "sales-orders");

            // This segment is appended after the order id, so the lines of order "A1" are at
            // .../sales-orders/A1/lines.
            EntityLinePath = "lines";
        }

        /// <inheritdoc />
        public async Task<PaginatedResponse<BelnolioSalesOrderLine>> GetListAsync(
            string salesOrderId,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            // PageNumber and PageSize are the only query parameters. Page 3 of size 20 becomes
            // ?PageNumber=3&PageSize=20, and a failing status is handled by Flurl's defaults.
            Dictionary<string, object> queryParams = new Dictionary<string, object>()
            {
                {"PageNumber", pageNumber},
                {"PageSize", pageSize},
            };

            return await EntityPath.AppendPathSegments(salesOrderId, this.EntityLinePath)
                    .SetQueryParams(queryParams)
                    .GetJsonAsync<PaginatedResponse<BelnolioSalesOrderLine>>();
        }
    }
}
