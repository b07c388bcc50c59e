namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// FreightForwarder. The code reads no member of it.
    /// </summary>
    public class BelnolioFreightForwarder
    {
    }
}
