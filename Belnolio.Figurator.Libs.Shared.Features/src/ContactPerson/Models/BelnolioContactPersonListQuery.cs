using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Models
{
    /// <summary>
    /// List query for contact persons; only the base Query.
    /// </summary>
    public class BelnolioContactPersonListQuery : BelnolioBaseListQuery
    {
    }
}
