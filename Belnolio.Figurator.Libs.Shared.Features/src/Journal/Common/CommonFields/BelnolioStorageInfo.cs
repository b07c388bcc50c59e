/*
 * A pair of identifier strings: a location and a warehouse.
 */
using Newtonsoft.Json;
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioStorageInfo
    {


        public string LocationId { get; set; }


        public string WarehouseId { get; set; }


    }
}
