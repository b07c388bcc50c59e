namespace Belnolio.Figurator.Libs.Shared.Features.Supplier.Models
{
    /// <summary>
    /// Supplier.
    /// </summary>
    public class BelnolioSupplier
    {
    }
}
