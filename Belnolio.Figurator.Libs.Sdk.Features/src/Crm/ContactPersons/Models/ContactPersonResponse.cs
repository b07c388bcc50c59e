/*
 * Result of creating a contact person, deserialized from the POST response and carrying only the
 * new ContactPersonId.
 */
namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models
{
    public class ContactPersonResponse
    {
        #region Properties

        public string ContactPersonId { get; set; }

        #endregion

        #region .ctor

        public ContactPersonResponse()
        {
        }

        #endregion
    }
}
