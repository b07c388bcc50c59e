using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common;

namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// List query for sales order journals, by journal type.
    /// </summary>
    public class SalesOrderJournalListQuery : BelnolioBaseListQuery
    {
        public BelnolioOrderJournalType JournalType { get; set; }
    }
}
