namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// Sales order journal of the REST API.
    /// </summary>
    public class BelnolioSalesOrderJournal
    {
    }
}
