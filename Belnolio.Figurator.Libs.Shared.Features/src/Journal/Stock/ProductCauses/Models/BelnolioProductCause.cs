namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models
{
    /// <summary>
    /// Product cause.
    /// </summary>
    public class BelnolioProductCause
    {
    }
}
