/*
 * Warehouse and location ids for the storage part of a product dimension.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    public class BelnolioStorage
    {
        public string LocationId { get; set; }

        public string WarehouseId { get; set; }
    }
}
