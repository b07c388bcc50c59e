/*
 * Contract for addresses of a business relation: create one under a relation id, replace one by
 * relation and address id, and list all addresses of a relation. Replacement returns no entity.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface
{
    public interface IBusinessRelationAddressProvider

    {
        Task<BusinessRelationAddressResponse> CreateAsync(string businessRelationId, BusinessRelationAddress businessRelationAddress);
        Task PutAsync(string id, string businessRelationAddressId, BusinessRelationAddress entity);

        Task<List<BusinessRelationAddress>> ListAsync(string id);


    }
}
