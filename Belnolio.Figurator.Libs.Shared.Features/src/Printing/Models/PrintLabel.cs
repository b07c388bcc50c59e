namespace Belnolio.Figurator.Libs.Shared.Features.Printing.Models
{
    /// <summary>
    /// A label to print.
    /// </summary>
    public class PrintLabel
    {
    }
}
