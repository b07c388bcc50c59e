namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// Delivery term.
    /// </summary>
    public class BelnolioDeliveryTerm
    {
    }
}
