namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    /// <summary>
    /// Request to change a product's standard location; same shape as ProductStandardLocation.
    /// </summary>
    public class BelnolioChangeProductStandardLocation : ProductStandardLocation
    {
    }
}
