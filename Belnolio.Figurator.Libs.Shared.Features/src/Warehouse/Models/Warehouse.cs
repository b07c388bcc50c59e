namespace Belnolio.Figurator.Libs.Shared.Features.Warehouse.Models
{
    /// <summary>
    /// Warehouse.
    /// </summary>
    public class Warehouse
    {
    }
}
