namespace Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models
{
    /// <summary>
    /// A whole sales order; the fields come from the list entry.
    /// </summary>
    public class BelnolioSalesOrder : BelnolioSalesOrderListItem
    {
    }
}
