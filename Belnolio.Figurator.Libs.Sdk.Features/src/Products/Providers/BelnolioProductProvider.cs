/*
 * Wraps the product endpoints under the configured BaseUrl: listing and fetching products, listing
 * a product's locations, and updating a product or its standard location. Most operations come in
 * two forms. The Flurl forms build the URL from path segments, accept any status and pass the
 * response to HandleFlurlResponseExceptions before reading JSON. The HttpClient forms build the
 * URL as a string, escape the id themselves, throw HttpRequestException on any non-success status
 * and deserialize with JsonConvert. Both forms read BaseUrl from CustomContext on every call, so a
 * changed value applies to the next request.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductLocation;
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Providers
{
    public class BelnolioProductProvider : IProductProvider
    {
        /// <summary>
        /// Url.Combine yields "belnolio/products", which the Flurl methods append as path segments
        /// and the HttpClient methods paste directly after BaseUrl.
        /// </summary>
        private static readonly string ProductsUrlSuffix = Url.Combine("belnolio", "products");

        /// <summary>
        /// Requests one page of a product's locations. pageNumber defaults to 1 and pageSize
        /// defaults to UrlConstants.DEFAULT_PAGE_SIZE.
        /// </summary>
        public async Task<PaginatedResponse<ProductLocationListResponse>> GetProductLocationsAsync(string productId, 
            int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            // With pageNumber 2 and pageSize 50, the request ends in
            // .../belnolio/products/{productId}/product-locations?PageNumber=2&PageSize=50.
            var @params = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize }
            };
            // AllowAnyHttpStatus stops Flurl from throwing on a non-2xx status, so error statuses
            // are passed to HandleFlurlResponseExceptions rather than raised by Flurl itself.
            var response = await CustomContext.Get<string>("BaseUrl").AppendPathSegments(ProductsUrlSuffix, productId, "product-locations").SetQueryParams(@params).AllowAnyHttpStatus().GetAsync().ConfigureAwait(false);
            // The body is deserialized only from the response this helper returns, so the status
            // has been dealt with before any JSON is read.
            var validatedResponse = await response.HandleFlurlResponseExceptions().ConfigureAwait(false);
            return await validatedResponse.GetJsonAsync<PaginatedResponse<ProductLocationListResponse>>().ConfigureAwait(false);
        }

        /// <summary>
        /// query must not be null, because SearchField and Query are read from it. They are sent as
        /// search_field and query alongside the paging values.
        /// </summary>
        public async Task<PaginatedResponse<BelnolioProduct>> GetProductsAsync(ProductListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            var @params = new Dictionary<string, object>
            {
                { "search_field", query.SearchField },
                { "query", query.Query },
                { "PageNumber", pageNumber },
                { "PageSize", pageSize }
            };

            var response = await CustomContext.Get<string>("BaseUrl").AppendPathSegment(ProductsUrlSuffix).SetQueryParams(@params).AllowAnyHttpStatus()
                .GetAsync().ConfigureAwait(false);
            var validatedResponse = await response.HandleFlurlResponseExceptions().ConfigureAwait(false);
            return await validatedResponse.GetJsonAsync<PaginatedResponse<BelnolioProduct>>().ConfigureAwait(false);
        }

        /// <summary>
        /// Delegates with a fresh GetProductOptions, so the query string depends only on that
        /// type's default property values.
        /// </summary>
        public async Task<BelnolioProduct> GetProductAsync(string id)
        {
            return await GetProductAsync(id, new GetProductOptions());
        }

        /// <summary>
        /// Adds one query parameter for each enabled option. A false flag, or a Warehouse that is
        /// null or empty, is left out entirely rather than sent as false or empty. For example,
        /// WithStockInformation on and Warehouse "W1" with the rest off gives a URL carrying only
        /// withStockInformation and warehouse=W1.
        /// </summary>
        public async Task<BelnolioProduct> GetProductAsync(string id, GetProductOptions options)
        {
            // A null options is rejected before any URL is built or request sent.
            if (options == null)
            {
                throw new System.NullReferenceException(nameof(options));
            }
            var requestPath = CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(ProductsUrlSuffix, id);
            if (options.WithStockInformation)
            {
                requestPath = requestPath.SetQueryParam("withStockInformation", true);
            }

            if (options.WithStandardLocations)
            {

                requestPath = requestPath.SetQueryParam("withStandardLocations", true);
            }

            if (options.WithActiveDimensions)
            {
                requestPath = requestPath.SetQueryParam("withActiveDimensions", true);
            }

            // An empty Warehouse is treated the same as a null one and is omitted.
            if (!string.IsNullOrEmpty(options.Warehouse))
            {
                requestPath = requestPath.SetQueryParam("warehouse", options.Warehouse);
            }

            if(options.WithDefaultCostPrice)
            {
                requestPath = requestPath.SetQueryParam("withDefaultCostPrice", true);
            }

            // Any status is accepted here and is checked next by HandleFlurlResponseExceptions,
            // the same as in the list calls.
            var response = await requestPath.AllowAnyHttpStatus().GetAsync().ConfigureAwait(false);
            var validatedResponse = await response.HandleFlurlResponseExceptions().ConfigureAwait(false);
            return await validatedResponse.GetJsonAsync<BelnolioProduct>().ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the same request as the single-argument overload, but through the caller's
        /// HttpClient. This method never disposes that client, so its lifetime stays with the
        /// caller.
        /// </summary>
        public async Task<BelnolioProduct> GetProductAsync(HttpClient client, string id)
        {
            return await GetProductAsync(client, id, new GetProductOptions());
        }

        /// <summary>
        /// Mirrors the Flurl overload by hand. Each enabled flag becomes a literal name=true pair,
        /// and Warehouse is the only free value, so it alone is escaped. With every option off, no
        /// "?" is added and the URL is just BaseUrl, the products path and the escaped id.
        /// </summary>
        public async Task<BelnolioProduct> GetProductAsync(HttpClient client, string id, GetProductOptions options)
        {
            if (options == null)
            {
                throw new System.NullReferenceException(nameof(options));
            }

            var baseUrl = CustomContext.Get<string>("BaseUrl");
            // The id and the warehouse are encoded here, because the URL is built by string
            // concatenation rather than Flurl segments.
            var encodedId = System.Uri.EscapeDataString(id);
            // No separator is inserted between baseUrl and the suffix, so BaseUrl must end with a
            // slash; the suffix already holds the slash between its two segments.
            var requestPath = $"{baseUrl}{ProductsUrlSuffix}/{encodedId}";

            var queryParams = new List<string>();

            if (options.WithStockInformation)
            {
                queryParams.Add($"withStockInformation=true");
            }

            if (options.WithStandardLocations)
            {
                queryParams.Add($"withStandardLocations=true");
            }

            if (options.WithActiveDimensions)
            {
                queryParams.Add($"withActiveDimensions=true");
            }

            if (options.WithDefaultCostPrice)
            {
                queryParams.Add($"withDefaultCostPrice=true");
            }

            // Warehouse is added after withDefaultCostPrice here, while the Flurl overload adds it
            // before. That changes only the order of the pairs, not which pairs are sent.
            if (!string.IsNullOrEmpty(options.Warehouse))
            {
                queryParams.Add($"warehouse={System.Uri.EscapeDataString(options.Warehouse)}");
            }

            if (queryParams.Any())
            {
                requestPath += $"?{string.Join("&", queryParams)}";
            }

            var response = await client.GetAsync(requestPath);

            // Any non-success status throws with only the status code in the message, and the
            // response body is not read on this path.
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"Request failed with status code {response.StatusCode}");
            }
            var stringResult = await response.Content.ReadAsStringAsync();
            // JsonConvert uses its default settings here, and an empty body gives null rather than
            // an exception.
            return JsonConvert.DeserializeObject<BelnolioProduct>(stringResult);
        }

        /// <summary>
        /// Sends the whole product with PUT, so fields left unset in belnolioProduct are sent as
        /// their serialized defaults or nulls.
        /// </summary>
        public async Task<BelnolioProduct> UpdateProductAsync(string id, BelnolioProduct belnolioProduct)
        {
            var response = await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(ProductsUrlSuffix, id)
                .AllowAnyHttpStatus()
                .PutJsonAsync(belnolioProduct)
                .ConfigureAwait(false);

            var validatedResponse = await response.HandleFlurlResponseExceptions().ConfigureAwait(false);
            return await validatedResponse.GetJsonAsync<BelnolioProduct>().ConfigureAwait(false);
        }

        /// <summary>
        /// PUTs the change to the product's change-standard-location sub-path and returns the
        /// ProductStandardLocation read from the response.
        /// </summary>
        public async Task<ProductStandardLocation> UpdateProductStandardLocationAsync(string id, BelnolioChangeProductStandardLocation belnolioChangeProductStandardLocation)
        {
            var response = await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(ProductsUrlSuffix, id, "change-standard-location")
                .AllowAnyHttpStatus()
                .PutJsonAsync(belnolioChangeProductStandardLocation)
                .ConfigureAwait(false);

            var validatedResponse = await response.HandleFlurlResponseExceptions().ConfigureAwait(false);
            return await validatedResponse.GetJsonAsync<ProductStandardLocation>().ConfigureAwait(false);
        }

        /// <summary>
        /// HttpClient counterpart of the Flurl update. The whole product is serialized with default
        /// JsonConvert settings, so null properties are written as JSON nulls. Any non-success
        /// status throws HttpRequestException.
        /// </summary>
        public async Task<BelnolioProduct> UpdateProductAsync(HttpClient client, string id, BelnolioProduct belnolioProduct)
        {
            var baseUrl = CustomContext.Get<string>("BaseUrl");
            var encodedId = System.Uri.EscapeDataString(id);
            var requestPath = $"{baseUrl}{ProductsUrlSuffix}/{encodedId}";

            var content = new StringContent(JsonConvert.SerializeObject(belnolioProduct), Encoding.UTF8, "application/json");
            var response = await client.PutAsync(requestPath, content);

            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"Request failed with status code {response.StatusCode}");
            }
            var stringResult = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<BelnolioProduct>(stringResult);
        }

        /// <summary>
        /// Builds .../products/{escaped id}/change-standard-location by hand and PUTs the change as
        /// UTF-8 JSON. Status and body handling match the other HttpClient methods.
        /// </summary>
        public async Task<ProductStandardLocation> UpdateProductStandardLocationAsync(HttpClient client, string id, BelnolioChangeProductStandardLocation belnolioChangeProductStandardLocation)
        {
            var baseUrl = CustomContext.Get<string>("BaseUrl");
            var encodedId = System.Uri.EscapeDataString(id);
            var requestPath = $"{baseUrl}{ProductsUrlSuffix}/{encodedId}/change-standard-location";

            var content = new StringContent(JsonConvert.SerializeObject(belnolioChangeProductStandardLocation), Encoding.UTF8, "application/json");
            var response = await client.PutAsync(requestPath, content);

            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"Request failed with status code {response.StatusCode}");
            }
            var stringResult = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<ProductStandardLocation>(stringResult);
        }

        /// <summary>
        /// The two paging pairs are always present, so the query string is always appended. With
        /// the defaults it reads ?PageNumber=1&amp;PageSize= followed by
        /// UrlConstants.DEFAULT_PAGE_SIZE.
        /// </summary>
        public async Task<PaginatedResponse<ProductLocationListResponse>> GetProductLocationsAsync(HttpClient client, string productId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            var baseUrl = CustomContext.Get<string>("BaseUrl");
            var encodedProductId = System.Uri.EscapeDataString(productId);
            var requestPath = $"{baseUrl}{ProductsUrlSuffix}/{encodedProductId}/product-locations";

            var queryParams = new List<string>() {
              $"PageNumber={pageNumber}",
              $"PageSize={pageSize}"
            };

            if (queryParams.Any())
            {
                requestPath += $"?{string.Join("&", queryParams)}";
            }

            var response = await client.GetAsync(requestPath);

            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"Request failed with status code {response.StatusCode}");
            }
            var stringResult = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<PaginatedResponse<ProductLocationListResponse>>(stringResult);
        }
    }
}
