/*
 * Calls the server's serial number endpoints for one product, using a single record, a page or a
 * create request. The base URL comes from CustomContext on each call. Reads let Flurl throw on an
 * error status, while the post disables that and passes the response to
 * HandleFlurlResponseExceptions before it reads JSON.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Providers;
/// <summary>
/// Reads, lists and creates serial numbers under a product at
/// "belnolio/products/{id}/serial-numbers".
/// </summary>
public class ProductSerialProvider : IProductSerialProvider
{
    /// <summary>
    /// Combined once per type as "belnolio/products" and shared by every method.
    /// </summary>
    static string ProductsUrlSuffix = Url.Combine("belnolio", "products");
    public ProductSerialProvider()
    {
    }

    public async Task<ProductSerial> GetAsync(string productId, string serialId)
    {
        // The dictionary is empty, so SetQueryParams adds nothing and the request URL has no query
        // string.
        var queryParams = new Dictionary<string, object>
            {

            };
        // For product "P1" and serial "S9", the request is GET
        // {BaseUrl}/belnolio/products/P1/serial-numbers/S9.
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(ProductsUrlSuffix, productId, "serial-numbers", serialId)
             .SetQueryParams(queryParams).GetJsonAsync<ProductSerial>();
    }

    public async Task<PaginatedResponse<ProductSerial>> GetProductSerialAsync(string id, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
    {
        var queryParams = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
            };
        // Page 2 of product "P1" requests
        // {BaseUrl}/belnolio/products/P1/serial-numbers?PageNumber=2&PageSize=….
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(ProductsUrlSuffix, id, "serial-numbers")
            .SetQueryParams(queryParams).GetJsonAsync<PaginatedResponse<ProductSerial>>();
    }

    public async Task<ProductSerial> PostProductSerialAsync(string id, CreateProductSerial createProductSerial)
    {
        // With AllowAnyHttpStatus set, a non-success reply does not throw inside Flurl and instead
        // reaches HandleFlurlResponseExceptions. The created serial is read from the body
        // afterwards.
        var response = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(ProductsUrlSuffix, id, "serial-numbers").PostJsonAsync(createProductSerial).HandleFlurlResponseExceptions();
        return await response.GetJsonAsync<ProductSerial>();
    }
}
