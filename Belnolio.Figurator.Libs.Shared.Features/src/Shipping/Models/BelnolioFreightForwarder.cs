namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// Freight forwarder.
    /// </summary>
    public class BelnolioFreightForwarder
    {
    }
}
