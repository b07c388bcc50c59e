/*
 * Flattens the storage, tracking and attribute ids of a product dimension into single fields, next
 * to the stock quantities for that combination. The prefixes differ: color and configuration use
 * "Attribute", while package and size use "DimensionAttribute".
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    public class ProductStock
    {
        public string WarehouseId { get; set; }
        public string LocationId { get; set; }

        public string TrackingBatchId { get; set; }

        public string TrackingSerialId { get; set; }

        public string AttributeColorId { get; set; }

        public string AttributeConfigurationId { get; set; }

        public string DimensionAttributePackageId { get; set; }

        public string DimensionAttributeSizeId { get; set; }

        public decimal StockQuantity { get; set; }

        public decimal QuantityReservedPhysical { get; set; }

        /// <summary>
        /// Available and AvailableQuantity are separate stored values, and nothing here computes
        /// either one from the other quantities.
        /// </summary>
        public decimal Available { get; set; }

        public decimal QuantityOpenReceipt { get; set; }

        public decimal QuantityOpenIssue { get; set; }

        public decimal AvailableQuantity { get; set; }
    }
}
