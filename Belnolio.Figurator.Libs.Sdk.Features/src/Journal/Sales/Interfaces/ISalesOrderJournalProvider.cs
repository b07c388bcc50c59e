/*
 * Contract that reads one sales order journal by its journal id.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Interfaces
{
    public interface ISalesOrderJournalProvider
    {
        Task<SalesOrderJournal> GetAsync(string journalId);
    }
}
