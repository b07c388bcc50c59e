/*
 * Declares serial number access for one product, addressed by the product id.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces
{
    /// <summary>
    /// Serial numbers of a product.
    /// </summary>
    public interface IProductSerialProvider
    {
        Task<ProductSerial> GetAsync(string productId, string serialId);
        /// <summary>
        /// Pages serials, with defaults of page 1 and DEFAULT_PAGE_SIZE.
        /// </summary>
        Task<PaginatedResponse<ProductSerial>> GetProductSerialAsync(string id, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        /// <summary>
        /// Takes a CreateProductSerial input and returns the ProductSerial model.
        /// </summary>
        Task<ProductSerial> PostProductSerialAsync(string id, CreateProductSerial createProductSerial);
    }
}
