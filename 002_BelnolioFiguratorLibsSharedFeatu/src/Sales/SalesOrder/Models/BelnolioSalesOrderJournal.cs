namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// Sales order journal of the REST API. The code reads no member of it.
    /// </summary>
    public class BelnolioSalesOrderJournal
    {
    }
}
