/*
 * ProductId is 0 and so is the default, and EAN is 2.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Enums
{
    public enum ProductSearchField
    {
        ProductId,
        ProductName,
        EAN
    }
}
