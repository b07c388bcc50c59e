using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Unit.Models
{
    /// <summary>
    /// List query for units; only the base Query.
    /// </summary>
    public class BelnolioUnitQuery : BelnolioBaseListQuery
    {
    }
}
