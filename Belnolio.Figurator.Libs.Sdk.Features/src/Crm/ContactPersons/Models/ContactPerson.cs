/*
 * Holds one contact person's fields and turns them into the JSON body that
 * ContactPersonProvider.CreateAsync posts. Instances are built through the nested
 * ContactPersonFactory, and their values cannot be changed from outside the class afterwards.
 * ToJson writes each filled field under a "ContactPerson:" key and wraps the resulting dictionary
 * in EntityObjectContainer.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models
{
    public class ContactPerson
    {
        #region Properties

        public string BusinessRelationId { get; private set; }
        public string ContactPersonId { get; private set; }
        public string FK_Title { get; private set; }
        public string FirstName { get; private set; }
        public string MiddleName { get; private set; }
        public string LastName { get; private set; }

        /// <summary>
        /// Private, so outside code must go through ContactPersonFactory.Create; the nested class
        /// can reach both this constructor and the private setters.
        /// </summary>
        private ContactPerson()
        {
        }

        public static class ContactPersonFactory
        {
            /// <summary>
            /// Only the first three ids and names are positional; title, middle name and last name
            /// default to null and are then left out of ToJson.
            /// </summary>
            public static ContactPerson Create(string businessRelationId, string contactPersonId, string firstName, string fk_Title = null, string middleName = null, string lastName = null)
            { 
                ContactPerson obj = new ContactPerson();
                obj.BusinessRelationId = businessRelationId;
                obj.ContactPersonId = contactPersonId;
                obj.FirstName = firstName;
                obj.FK_Title = fk_Title;
                obj.MiddleName = middleName;
                obj.LastName = lastName;

                return obj;
            }
        }

        #endregion

        #region ToJson
        public string ToJson()
        {
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings()
            {
                // ignore anything that returned null from the getters
                NullValueHandling = NullValueHandling.Ignore,

                DefaultValueHandling = DefaultValueHandling.Ignore
            };

            Dictionary<string, object> data = new Dictionary<string, object>();
            // Null and empty strings are both skipped, so Create("BR1", "CP1", "Ann") yields only
            // the BusinessRelationId, ContactPersonId and FirstName keys.
            if (!string.IsNullOrEmpty(BusinessRelationId))
            {
                data.Add("ContactPerson:BusinessRelationId", BusinessRelationId);
            }
            if (!string.IsNullOrEmpty(ContactPersonId))
            {
                data.Add("ContactPerson:ContactPersonId", ContactPersonId);
            }
            if (!string.IsNullOrEmpty(FK_Title))
            {
                data.Add("ContactPerson:FK_Title", FK_Title);
            }
            if (!string.IsNullOrEmpty(FirstName))
            {
                data.Add("ContactPerson:FirstName", FirstName);
            }
            if (!string.IsNullOrEmpty(MiddleName))
            {
                data.Add("ContactPerson:MiddleName", MiddleName);
            }
            if (!string.IsNullOrEmpty(LastName))
            {
                data.Add("ContactPerson:LastName", LastName);
            }
            // Serialized with the settings above, so null or default-valued members of the
            // container are dropped as well.
            EntityObjectContainer<Dictionary<string, object>> container = new EntityObjectContainer<Dictionary<string, object>>(data);

            return JsonConvert.SerializeObject(container, serializerSettings);
        }
        #endregion
    }
}
