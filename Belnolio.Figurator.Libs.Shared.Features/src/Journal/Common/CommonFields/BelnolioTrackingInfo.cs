/*
 * A batch identifier plus an optional serial identifier.
 */
using Newtonsoft.Json;
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioTrackingInfo
    {


        public string BatchId { get; set; }


        public string? SerialId { get; set; }


    }
}
