/*
 * Two on or off switches, one for BatchId and one for WarehouseId, and both are false by default.
 */
using Newtonsoft.Json;
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioDimensionSelection
    {


        public bool BatchId { get; set; }


        public bool WarehouseId { get; set; }


    }
}
