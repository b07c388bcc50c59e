namespace Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Models
{
    /// <summary>
    /// Shipping information of a sales order.
    /// </summary>
    public class BelnolioOrderShippingInfo
    {
    }
}
