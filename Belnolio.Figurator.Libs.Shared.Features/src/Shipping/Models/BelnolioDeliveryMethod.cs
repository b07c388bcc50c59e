namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// Delivery method.
    /// </summary>
    public class BelnolioDeliveryMethod
    {
    }
}
