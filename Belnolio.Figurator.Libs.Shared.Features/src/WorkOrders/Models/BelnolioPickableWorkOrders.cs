namespace Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Models
{
    /// <summary>
    /// Work order that can be picked.
    /// </summary>
    public class BelnolioPickableWorkOrders
    {
    }
}
