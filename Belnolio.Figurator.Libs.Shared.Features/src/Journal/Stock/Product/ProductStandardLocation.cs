/*
 * Holds one default warehouse and location pair for a product, as listed in
 * ProductBase.ProductStandardLocations. Id is a Guid.
 */
using System;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    public class ProductStandardLocation
    {
        public Guid Id { get; set; }

        public string LocationId { get; set; }

        public string WarehouseId { get; set; }

        public ChangeTracking ChangeTracking { get; set; }
    }
}
