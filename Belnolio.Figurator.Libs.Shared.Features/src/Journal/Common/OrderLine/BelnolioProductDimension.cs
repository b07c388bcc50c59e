namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    /// <summary>
    /// Storage, attribute and tracking parts for a BelnolioOrderLine. It has no attributes, so the
    /// keys are the property names.
    /// </summary>
    public class BelnolioProductDimension
    {
        public BelnolioStorage BelnolioStorage { get; set; }

        public BelnolioAttribute BelnolioAttribute { get; set; }
        
        public BelnolioTracking BelnolioTracking { get; set; }
    }
}
