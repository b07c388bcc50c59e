namespace Belnolio.Figurator.Libs.Shared.Features.Supplier.Models
{
    /// <summary>
    /// Supplier. The code reads no member of it.
    /// </summary>
    public class BelnolioSupplier
    {
    }
}
