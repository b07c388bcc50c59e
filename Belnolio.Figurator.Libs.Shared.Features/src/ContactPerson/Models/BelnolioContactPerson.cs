namespace Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Models
{
    /// <summary>
    /// Contact person of the REST API.
    /// </summary>
    public class BelnolioContactPerson
    {
    }
}
