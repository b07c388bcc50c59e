/*
 * Contract for contact persons of a business relation: create one, or read the relation's contacts
 * as list items rather than full models.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Interface
{
    public interface IContactPersonProvider
    {
        Task<ContactPersonResponse> CreateAsync(string businessRelationId, Models.ContactPerson contactPerson);
        Task<List<ContactPersonListItem>> GetAsync(string businessRelationId);
    }
}
