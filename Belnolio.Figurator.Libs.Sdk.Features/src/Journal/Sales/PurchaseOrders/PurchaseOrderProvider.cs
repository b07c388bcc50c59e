/*
 * Lists purchase orders with filters and paging, and posts a purchase order, against
 * {BaseUrl}/belnolio/purchase-orders. EntityPath is inherited from LockableEntitiesBaseProvider
 * and is set in the constructor. Posting lets any status through, so HandleFlurlResponseExceptions
 * sees the response before its body is read.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;
using Flurl;
using Flurl.Http;
using Url = Flurl.Url;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.PurchaseOrders
{
    public class PurchaseOrderProvider : LockableEntitiesBaseProvider<BelnolioPurchaseOrder>, IPurchaseOrderProvider
    {
        public PurchaseOrderProvider()
        {
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "purchase-orders");
        }

        public async Task<PaginatedResponse<BelnolioPurchaseOrder>> GetListAsync(BelnolioPurchaseOrderListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            // The member names become the query parameter names. The filter is sent as Status,
            // while SearchProperty, Query and WaitingForDelivery keep the names of the query's
            // properties.
            var queryParams = new
            {
                PageNumber = pageNumber,
                PageSize = pageSize,
                Status = query.Status,
                query.SearchProperty,
                query.Query,
                query.WaitingForDelivery,
            };

            // query must not be null, because its properties are read before the request is made.
            // This call uses Flurl's default error handling.
            return await EntityPath.SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<BelnolioPurchaseOrder>>();
        }

        public async Task<BelnolioPurchaseOrderPosting> PostingAsync(BelnolioPurchaseOrderPosting order, string purchaseOrderId)
        {
            // AllowAnyHttpStatus stops Flurl from throwing on an error status, so the response
            // reaches HandleFlurlResponseExceptions. The posting is read from the body only after
            // that call returns.
            IFlurlResponse response =
                await EntityPath.AppendPathSegments(purchaseOrderId, "posting")
                    .AllowAnyHttpStatus()
                    .PostJsonAsync(order);

            await response.HandleFlurlResponseExceptions();

            return await response.GetJsonAsync<BelnolioPurchaseOrderPosting>();
        }
    }
}
