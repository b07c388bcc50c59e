/*
 * Values are explicit: PhysicalDelete is 0, which is also the default, and DeleteMark is 1.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    public enum BelnolioDeleteMethod
    {
        PhysicalDelete = 0,

        DeleteMark = 1,

    }
}
