namespace Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Models
{
    /// <summary>
    /// Work order that can be picked. The code reads no member of it.
    /// </summary>
    public class BelnolioPickableWorkOrders
    {
    }
}
