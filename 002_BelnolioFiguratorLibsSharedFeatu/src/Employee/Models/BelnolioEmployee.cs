namespace Belnolio.Figurator.Libs.Shared.Features.Employee.Models
{
    /// <summary>
    /// Employee of the REST API. The code reads no member of it.
    /// </summary>
    public class BelnolioEmployee
    {
    }
}
