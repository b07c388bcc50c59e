namespace Belnolio.Figurator.Libs.Shared.Features.Warehouse.Models
{
    /// <summary>
    /// Warehouse. The code reads no member of it.
    /// </summary>
    public class Warehouse
    {
    }
}
