namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Order
{
    /// <summary>
    /// Holds the same four ids as BelnolioAttribute, but is used by OrderLine rather than
    /// BelnolioOrderLine.
    /// </summary>
    public class OrderAttributeInfo
    {
        public string PackageId { get; set; }

        public string ConfigurationId { get; set; }

        public string ColorId { get; set; }

        public string SizeId { get; set; }
    }
}
