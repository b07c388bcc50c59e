/*
 * Declares operations on product adjustment journal headers. Their lines are handled by
 * IProductAdjustmentJournalLineProvider.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces
{
    /// <summary>
    /// List, read, write, lock and commit operations for journal headers.
    /// </summary>
    public interface IProductAdjustmentJournalProvider
    {
        /// <summary>
        /// Returns the lighter list item shape, filtered by ProductJournalListQuery. Paging starts
        /// at page 1 with DEFAULT_PAGE_SIZE by default.
        /// </summary>
        Task<PaginatedResponse<ProductAdjustmentJournalListItem>> GetListAsync(ProductJournalListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<ProductAdjustmentJournal> GetAsync(string id);
        Task<ProductAdjustmentJournal> PostAsync(ProductAdjustmentJournal journal);
        Task<ProductAdjustmentJournal> PutAsync(string id, ProductAdjustmentJournal journal);
        Task DeleteAsync(string id);
        /// <summary>
        /// LockAsync reports an EntityLockStatus, while UnlockAsync returns no value.
        /// </summary>
        Task<EntityLockStatus> LockAsync(string id);
        Task UnlockAsync(string id);
        /// <summary>
        /// Commit takes only the id and returns the journal as a ProductAdjustmentJournal.
        /// </summary>
        Task<ProductAdjustmentJournal> CommitJournalAsync(string id);
    }
}
