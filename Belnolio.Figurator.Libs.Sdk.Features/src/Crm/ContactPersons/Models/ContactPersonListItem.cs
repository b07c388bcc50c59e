/*
 * Read-only list row for a contact person, filled by Newtonsoft from the ContactPersonId and
 * FullName keys of the contact person list response.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models
{
    public class ContactPersonListItem
    {
        #region Properties

        [JsonProperty("ContactPersonId")] public string ContactPersonId { get; set; }
        [JsonProperty("FullName")] public string FullName { get; set; }

        #endregion

        #region .ctor

        public ContactPersonListItem()
        {
        }

        #endregion
    }
}
