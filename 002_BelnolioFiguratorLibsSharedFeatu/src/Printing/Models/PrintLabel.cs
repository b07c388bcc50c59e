namespace Belnolio.Figurator.Libs.Shared.Features.Printing.Models
{
    /// <summary>
    /// A label to print. The code reads no member of it.
    /// </summary>
    public class PrintLabel
    {
    }
}
