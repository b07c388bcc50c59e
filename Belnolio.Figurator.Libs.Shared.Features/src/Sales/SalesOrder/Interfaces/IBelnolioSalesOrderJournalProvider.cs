/*
 * Reads sales order journals one at a time by Guid, or as pages filtered by a
 * SalesOrderJournalListQuery, which adds a journal type to the base list filters.
 */
using System.Threading.Tasks;
using System;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces
{
    /// <summary>
    /// Sales order journals of the REST API.
    /// </summary>
    public interface IBelnolioSalesOrderJournalProvider
    {
        Task<BelnolioSalesOrderJournal> GetAsync(Guid id);
        Task<PaginatedResponse<BelnolioSalesOrderJournal>> GetListAsync(SalesOrderJournalListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
    }
}
