namespace Belnolio.Figurator.Libs.Shared.Features.Unit.Models
{
    /// <summary>
    /// Unit.
    /// </summary>
    public class BelnolioUnit
    {
    }
}
