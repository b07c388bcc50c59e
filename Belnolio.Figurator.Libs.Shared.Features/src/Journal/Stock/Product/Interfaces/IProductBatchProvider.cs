/*
 * Handles product batches: a paged list, creation and a single lookup.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces
{
    public interface IProductBatchProvider
    {
        /// <summary>
        /// Returns a page of ProductBatch items for the given id, with page 1 and size 50 by
        /// default.
        /// </summary>
        Task<PaginatedResponse<ProductBatch>> GetProductBatchAsync
        (
            string id,
            int pageNumber = 1,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE
        );

        /// <summary>
        /// Takes a CreateProductBatch as input but returns a ProductBatch.
        /// </summary>
        Task<ProductBatch> PostProductBatchAsync
        (
            string id,
            CreateProductBatch createProductbatch
        );

        /// <summary>
        /// Looks up a single batch by product identifier and batch identifier.
        /// </summary>
        Task<ProductBatch> GetProductBatchByIdAsync
        (
            string productId,
            string batchId
        );
    }
}
