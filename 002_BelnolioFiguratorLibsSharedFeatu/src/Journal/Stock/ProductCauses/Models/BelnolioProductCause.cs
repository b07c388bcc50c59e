namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models
{
    /// <summary>
    /// Product cause. The code reads no member of it.
    /// </summary>
    public class BelnolioProductCause
    {
    }
}
