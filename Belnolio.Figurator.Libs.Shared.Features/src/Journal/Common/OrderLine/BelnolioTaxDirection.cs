/*
 * Long-backed: Incoming is 0, which is the default, and Outgoing is 1.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    public enum BelnolioTaxDirection : long
    {
        Incoming,

        Outgoing
    }
}
