namespace Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Models
{
    /// <summary>
    /// Shipping information of a sales order. The code reads no member of it.
    /// </summary>
    public class BelnolioOrderShippingInfo
    {
    }
}
