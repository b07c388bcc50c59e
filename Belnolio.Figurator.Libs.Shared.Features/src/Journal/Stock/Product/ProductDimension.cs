/*
 * Groups storage, attribute and tracking info for OrderLine. It mirrors BelnolioProductDimension,
 * but the attribute key here is "Attribute", not "BelnolioAttribute".
 */
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Order;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    public class ProductDimension
    {
        public BelnolioStorageInfo BelnolioStorage { get; set; }
        public OrderAttributeInfo Attribute { get; set; }
        public BelnolioTrackingInfo BelnolioTracking { get; set; }
    }
}
