namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    /// <summary>
    /// Optional parts of a product read; each flag is sent only when true.
    /// </summary>
    public class GetProductOptions
    {
        public bool WithStockInformation { get; set; }

        public bool WithStandardLocations { get; set; }

        public bool WithActiveDimensions { get; set; }

        public bool WithDefaultCostPrice { get; set; }

        public string? Warehouse { get; set; }
    }
}
