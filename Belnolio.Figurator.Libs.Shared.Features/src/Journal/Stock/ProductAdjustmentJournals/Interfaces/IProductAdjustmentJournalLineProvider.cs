/*
 * Declares create, read, update and delete of product adjustment journal lines, plus a paged
 * listing.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces
{
    /// <summary>
    /// Lines are addressed under their journal, so every call takes the journal identifier.
    /// </summary>
    public interface IProductAdjustmentJournalLineProvider
    {
        /// <summary>
        /// Paging defaults to page 1 and DEFAULT_PAGE_SIZE.
        /// </summary>
        Task<PaginatedResponse<ProductAdjustmentJournalLine>> GetListAsync(string journalId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<ProductAdjustmentJournalLine> GetAsync(string journalId, string lineId);
        Task<ProductAdjustmentJournalLine> PostAsync(string journalId, ProductAdjustmentJournalLine line);
        /// <summary>
        /// Needs both ids: the journal id locates the collection, and lineId picks the line within
        /// it.
        /// </summary>
        Task<ProductAdjustmentJournalLine> PutAsync(string journalId, string lineId, ProductAdjustmentJournalLine line);
        /// <summary>
        /// Returns no line, unlike the other write calls.
        /// </summary>
        Task DeleteAsync(string journalId, string lineId);
    }
}
