namespace Belnolio.Figurator.Libs.Shared.Features.Unit.Models
{
    /// <summary>
    /// Unit. The code reads no member of it.
    /// </summary>
    public class BelnolioUnit
    {
    }
}
