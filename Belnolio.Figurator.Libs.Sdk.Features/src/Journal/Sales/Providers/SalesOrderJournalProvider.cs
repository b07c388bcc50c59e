using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Providers
{

    /// <summary>
    /// Reads sales order journals from the services/Journal endpoint, whose responses come wrapped
    /// in an EntityObjectContainer.
    /// </summary>
    public class SalesOrderJournalProvider : ISalesOrderJournalProvider
    {
        /// <summary>
        /// The url suffix used to access the Journal-service
        /// </summary>
        private static readonly string JournalUrlSuffix = Url.Combine("services", "Journal");

        /// <summary>
        /// Retrieves a single sales order journal identified by the given journalId.
        /// </summary>
        /// <param name="journalId">The journal id to retrieve</param>
        /// <returns>The first requested sales order journal found given the journalId</returns>
        public async Task<SalesOrderJournal> GetAsync(string journalId)
        {
            // Error statuses are not allowed through here, so Flurl throws its own exception on
            // failure. The journal is taken out of the container's SalesOrderJournal property.
            EntityObjectContainer container =
                await CustomContext.Get<string>("BaseUrl")
                    .AppendPathSegments(JournalUrlSuffix, "salesorderjournals",
                        journalId)
                    .GetJsonAsync<EntityObjectContainer>();

            return container.SalesOrderJournal;
        }
    }
}
