/*
 * Batch and serial ids for the tracking part of a product dimension.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    public class BelnolioTracking
    {
        public string BatchId { get; set; }

        public string SerialId { get; set; }
    }
}
