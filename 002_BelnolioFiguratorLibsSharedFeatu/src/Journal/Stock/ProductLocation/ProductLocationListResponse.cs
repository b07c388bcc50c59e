namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductLocation
{
    /// <summary>
    /// Product location list entry. The code reads no member of it.
    /// </summary>
    public class ProductLocationListResponse
    {
    }
}
