namespace Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Models
{
    /// <summary>
    /// Contact person of the REST API. The code reads no member of it.
    /// </summary>
    public class BelnolioContactPerson
    {
    }
}
