/*
 * Pairs one product id with the ProductStock rows reported for it.
 */
using System.Collections.Generic;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product
{
    public class ProductStockInformationList
    {
        public string Productid { get; set; }

        public IEnumerable<ProductStock> ProductStockInformation { get; set; }
    }
}
