/*
 * Lists sales orders page by page and reads, creates, updates and deletes them. It also locks and
 * unlocks them, posts them, looks up the latest journal of a type, and runs the FraktExport and
 * DeliveryNote actions, all addressed by string identifier.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces
{
    /// <summary>
    /// List, read, write, lock, posting and print operations for sales orders.
    /// </summary>
    public interface ISalesOrderProvider
    {
        Task<PaginatedResponse<BelnolioSalesOrderListItem>> GetListAsync(SalesOrderListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
        Task<BelnolioSalesOrder> GetAsync(string id);
        Task<BelnolioSalesOrder> PostAsync(BelnolioSalesOrder order);
        Task<BelnolioSalesOrder> PutAsync(string id, BelnolioSalesOrder order);
        Task DeleteAsync(string id);
        /// <summary>
        /// LockAsync returns an EntityLockStatus, while UnlockAsync returns nothing.
        /// </summary>
        Task<EntityLockStatus> LockAsync(string id);
        Task UnlockAsync(string id);
        /// <summary>
        /// Unlike PutAsync, the body comes before the identifier here. PostingAsync is separate
        /// from PostAsync, which creates an order.
        /// </summary>
        Task<BelnolioSalesOrderPosting> PostingAsync(BelnolioSalesOrderPosting posting, string id);
        Task<string> LatestJournal(string id, BelnolioOrderJournalType journalType);
        Task FraktExport(string id);
        Task DeliveryNote(string id);
    }
}
