namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// DeliveryTerm. The code reads no member of it.
    /// </summary>
    public class BelnolioDeliveryTerm
    {
    }
}
