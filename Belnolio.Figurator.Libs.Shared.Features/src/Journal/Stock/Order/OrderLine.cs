using System;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Order
{
    /// <summary>
    /// This line has no JSON attributes, so its keys differ from BelnolioOrderLine. For example,
    /// "BelnolioDeliveryAddress" here corresponds to "DeliveryAddress" there.
    /// </summary>
    public class OrderLine
    {
        public BelnolioDeliveryAddress BelnolioDeliveryAddress { get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft fills it with a raw JSON token, not a typed dimension.
        /// </summary>
        public object Dimension { get; set; }

        public ProductDimension ProductDimension { get; set; }
        public object Tax { get; set; }

        public BelnolioPriceInfo BelnolioPriceEntity { get; set; }
        /// <summary>
        /// Quantity, PriceUnit and ConversionFactor are ints here but decimals in
        /// BelnolioOrderLine. Fractional values from JSON do not fit into these fields.
        /// </summary>
        public int Quantity { get; set; }

        public int PriceUnit { get; set; }

        public int ConversionFactor { get; set; }

        public DateTime DeliveryDate { get; set; }

        public string FK_FinanceAccountId { get; set; }

        public string FK_ProductId { get; set; }

        public string FK_UnitId { get; set; }

        public DateTime OrderDate { get; set; }

        public string ReferenceNumber { get; set; }

        public string DimRequire { get; set; }

        public string TaxPercentStr { get; set; }

        public string LineText { get; set; }

        public string FK_AssetId { get; set; }

        public string FK_ServiceObjectID { get; set; }

        public string TransactionID { get; set; }

        public string FK_TransportUnitId { get; set; }

        public bool PrintPickRegister { get; set; }

        public bool PrintPhysical { get; set; }

        public bool PrintExternal { get; set; }
    }
}
