/*
 * Reads the lines of one purchase order a page at a time from
 * {BaseUrl}/belnolio/purchase-orders/{purchaseOrderId}/lines. It uses the inherited EntityPath and
 * EntityLinePath, which the constructor fills in.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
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
    public class PurchaseOrderLineProvider : EntityLineBaseProvider<BelnolioPurchaseOrderLine>,
        IPurchaseOrderLineProvider
    {
        public PurchaseOrderLineProvider()
        {
            // BaseUrl is read once here, so the provider must be created after the context holds
            // it. A later change to BaseUrl is not seen by this instance.
            EntityPath = Url.Combine(CustomContext.Get<string>("BaseUrl"),
                "belnolio",
                "purchase-orders");

            EntityLinePath = "lines";
        }

        /// <inheritdoc />
        public async Task<PaginatedResponse<BelnolioPurchaseOrderLine>> GetListAsync(string purchaseOrderId,
            int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            Dictionary<string, object> queryParams = new Dictionary<string, object>()
            {
                {"PageNumber", pageNumber},
                {"PageSize", pageSize},
            };

            // For purchaseOrderId "42", page 2 and size 10, the request is
            // .../purchase-orders/42/lines?PageNumber=2&PageSize=10. A failing status follows
            // Flurl's default handling.
            return await EntityPath.AppendPathSegments(purchaseOrderId, EntityLinePath)
                    .SetQueryParams(queryParams)
                    .GetJsonAsync<PaginatedResponse<BelnolioPurchaseOrderLine>>();
        }
    }
}
