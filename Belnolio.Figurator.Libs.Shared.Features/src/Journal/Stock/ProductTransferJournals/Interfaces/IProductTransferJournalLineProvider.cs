/*
 * Declares create, read, update and delete of product transfer journal lines, plus a paged
 * listing.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Interfaces
{
    /// <summary>
    /// Lines are addressed under their journal, so every call takes the journal identifier.
    /// </summary>
    public interface IProductTransferJournalLineProvider
    {
        /// <summary>
        /// Paging defaults to page 1 and DEFAULT_PAGE_SIZE.
        /// </summary>
        Task<PaginatedResponse<ProductTransferJournalLine>> GetListAsync(string journalId, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<ProductTransferJournalLine> GetAsync(string journalId, string lineId);
        Task<ProductTransferJournalLine> PostAsync(string journalId, ProductTransferJournalLine line);
        /// <summary>
        /// Needs both ids: the journal id locates the collection, and lineId picks the line within
        /// it.
        /// </summary>
        Task<ProductTransferJournalLine> PutAsync(string journalId, string lineId, ProductTransferJournalLine line);
        /// <summary>
        /// Returns no line, unlike the other write calls.
        /// </summary>
        Task DeleteAsync(string journalId, string lineId);
    }
}
