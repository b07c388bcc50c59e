/*
 * Declares product reads and writes. Most come in pairs, where the second overload takes an
 * HttpClient. Page parameters default to page 1 and DEFAULT_PAGE_SIZE.
 */
using System.Threading.Tasks;
using System.Net.Http;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductLocation;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces
{
    /// <summary>
    /// Products of the REST API. The HttpClient overloads send through the given client instead of
    /// Flurl.
    /// </summary>
    public interface IProductProvider
    {
        /// <summary>
        /// Pages the locations of one product, given its id.
        /// </summary>
        Task<PaginatedResponse<ProductLocationListResponse>> GetProductLocationsAsync(string productId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<PaginatedResponse<ProductLocationListResponse>> GetProductLocationsAsync(HttpClient client, string productId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        /// <summary>
        /// Only the product list takes a filter query, and it has no HttpClient overload.
        /// </summary>
        Task<PaginatedResponse<BelnolioProduct>> GetProductsAsync(ProductListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<BelnolioProduct> GetProductAsync(string id);
        /// <summary>
        /// With the options overload, a read can ask for stock, standard locations, active
        /// dimensions or default cost price, optionally for one warehouse.
        /// </summary>
        Task<BelnolioProduct> GetProductAsync(string id, GetProductOptions options);
        Task<BelnolioProduct> GetProductAsync(HttpClient client, string id);
        Task<BelnolioProduct> GetProductAsync(HttpClient client, string id, GetProductOptions options);
        Task<BelnolioProduct> UpdateProductAsync(string id, BelnolioProduct belnolioProduct);
        Task<BelnolioProduct> UpdateProductAsync(HttpClient client, string id, BelnolioProduct belnolioProduct);
        /// <summary>
        /// Takes the change request type but returns the base ProductStandardLocation shape.
        /// </summary>
        Task<ProductStandardLocation> UpdateProductStandardLocationAsync(string id, BelnolioChangeProductStandardLocation belnolioChangeProductStandardLocation);
        Task<ProductStandardLocation> UpdateProductStandardLocationAsync(HttpClient client, string id, BelnolioChangeProductStandardLocation belnolioChangeProductStandardLocation);
    }
}
