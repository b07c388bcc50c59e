namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// DeliveryMethod. The code reads no member of it.
    /// </summary>
    public class BelnolioDeliveryMethod
    {
    }
}
