namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    /// <summary>
    /// Holds the same four ids as OrderAttributeInfo, used inside BelnolioProductDimension.
    /// </summary>
    public class BelnolioAttribute
    {
        public string PackageId { get; set; }

        public string ConfigurationId { get; set; }

        public string ColorId { get; set; }

        public string SizeId { get; set; }
    }
}
