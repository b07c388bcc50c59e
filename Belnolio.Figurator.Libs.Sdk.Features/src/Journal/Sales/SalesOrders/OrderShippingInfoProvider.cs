/*
 * Reads and edits the shipping info entries that belong to a sales order, all of them below
 * {BaseUrl}/belnolio/sales-orders/{SalesOrderId}/order-shipping-info. Every method takes the
 * parent BelnolioSalesOrder only for its SalesOrderId, so it must not be null. The single-entry
 * read and the write calls allow any status and pass the response to
 * HandleFlurlResponseExceptions. The list call relies on Flurl's default error handling.
 */
using System;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.SalesOrders
{
    public class OrderShippingInfoProvider : IOrderShippingInfoProvider
    {
        /// <summary>
        /// This is set once from the context's BaseUrl in the constructor, so an existing instance
        /// does not pick up a later change to BaseUrl.
        /// </summary>
        public string EntityPath { get; set; }

        public OrderShippingInfoProvider()
        {
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "sales-orders"
            );
        }

        public async Task<PaginatedResponse<BelnolioOrderShippingInfo>> GetListAsync(BelnolioSalesOrder salesOrder, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            var queryParams = new
            {
                PageNumber = pageNumber,
                PageSize = pageSize
            };

            // For page 1 and the default size, the request is
            // .../sales-orders/{SalesOrderId}/order-shipping-info?PageNumber=1&PageSize=..., with
            // the size taken from UrlConstants.DEFAULT_PAGE_SIZE.
            return await EntityPath.AppendPathSegments(salesOrder.SalesOrderId, "order-shipping-info").SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<BelnolioOrderShippingInfo>>();
        }

        /// <summary>
        /// The entry is addressed by its Guid under the order, and its body is deserialised only
        /// after HandleFlurlResponseExceptions returns.
        /// </summary>
        public async Task<BelnolioOrderShippingInfo> GetAsync(BelnolioSalesOrder salesOrder, Guid id)
        {
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(salesOrder.SalesOrderId, "order-shipping-info", id)
                    .AllowAnyHttpStatus()
                    .GetAsync();

            await response.HandleFlurlResponseExceptions();

            return await response.GetJsonAsync<BelnolioOrderShippingInfo>();
        }

        /// <summary>
        /// Creates a new entry from shippingInfo at the collection address. It returns the entry
        /// the service sends back, not the object that was passed in.
        /// </summary>
        public async Task<BelnolioOrderShippingInfo> PostAsync(BelnolioSalesOrder salesOrder, BelnolioOrderShippingInfo shippingInfo)
        {
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(salesOrder.SalesOrderId, "order-shipping-info")
                    .AllowAnyHttpStatus()
                    .PostJsonAsync(shippingInfo);

            await response.HandleFlurlResponseExceptions();

            return await response.GetJsonAsync<BelnolioOrderShippingInfo>();
        }

        /// <summary>
        /// Addresses the entry by id and sends shippingInfo as its new content. The returned object
        /// is the service's reply.
        /// </summary>
        public async Task<BelnolioOrderShippingInfo> PutAsync(BelnolioSalesOrder salesOrder, Guid id, BelnolioOrderShippingInfo shippingInfo)
        {
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(salesOrder.SalesOrderId, "order-shipping-info", id)
                    .AllowAnyHttpStatus()
                    .PutJsonAsync(shippingInfo);

            await response.HandleFlurlResponseExceptions();

            return await response.GetJsonAsync<BelnolioOrderShippingInfo>();
        }

        /// <summary>
        /// Reads no body and completes once HandleFlurlResponseExceptions has returned.
        /// </summary>
        public async Task DeleteAsync(BelnolioSalesOrder salesOrder, Guid id)
        {
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(salesOrder.SalesOrderId, "order-shipping-info", id)
                    .AllowAnyHttpStatus()
                    .DeleteAsync();

            await response.HandleFlurlResponseExceptions();
        }
    }
}
