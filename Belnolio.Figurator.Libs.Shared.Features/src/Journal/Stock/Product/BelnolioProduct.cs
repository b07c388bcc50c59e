namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    /// <summary>
    /// The product as the REST API sends it; all members come from ProductBase.
    /// </summary>
    public class BelnolioProduct : ProductBase
    {
    }
}
