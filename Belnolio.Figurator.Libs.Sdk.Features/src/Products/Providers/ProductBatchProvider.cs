/*
 * Lists, reads and creates batches under a product at {BaseUrl}/belnolio/products/{id}/batches.
 * Every method reads "BaseUrl" from CustomContext at call time. Reads let Flurl throw on a
 * non-success status. The create call turns this off and hands the response to
 * HandleFlurlResponseExceptions.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Providers
{
    public class ProductBatchProvider : IProductBatchProvider
    {

        /// <summary>
        /// Built once as "belnolio/products" and shared by all three methods.
        /// </summary>
        static string ProductsUrlSuffix = Url.Combine("belnolio", "products"); 
       
        public async Task<PaginatedResponse<ProductBatch>> GetProductBatchAsync(string id,
           int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize }
            };
            // For product "P1" on page 2, the request is GET
            // {BaseUrl}/belnolio/products/P1/batches?PageNumber=2&PageSize=….
            return await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(ProductsUrlSuffix, id, "batches")
                .SetQueryParams(queryParams)
                .GetJsonAsync<PaginatedResponse<ProductBatch>>();
        }

        public async Task<ProductBatch> GetProductBatchByIdAsync(string productId,
            string batchId)
        {
            // The batch id follows the product id, so a batch is always looked up within its
            // product.
            return await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(ProductsUrlSuffix, productId, "batches", batchId)
                .GetJsonAsync<ProductBatch>();
        }


        public async Task<ProductBatch> PostProductBatchAsync(string id, CreateProductBatch createProductbatch)
        {
            // AllowAnyHttpStatus on the base URL string starts a request that will not throw on
            // error codes. The path is then added, and the JSON body is posted.
            var response = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(ProductsUrlSuffix, id, "batches")
                .PostJsonAsync(createProductbatch).HandleFlurlResponseExceptions();
            return await response.GetJsonAsync<ProductBatch>();
        }
    }
}
