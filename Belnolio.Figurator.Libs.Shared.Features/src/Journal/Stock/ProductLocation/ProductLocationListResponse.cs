namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductLocation
{
    /// <summary>
    /// Product location list entry.
    /// </summary>
    public class ProductLocationListResponse
    {
    }
}
