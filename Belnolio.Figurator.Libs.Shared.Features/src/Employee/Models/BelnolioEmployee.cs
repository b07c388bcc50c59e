namespace Belnolio.Figurator.Libs.Shared.Features.Employee.Models
{
    /// <summary>
    /// Employee of the REST API.
    /// </summary>
    public class BelnolioEmployee
    {
    }
}
