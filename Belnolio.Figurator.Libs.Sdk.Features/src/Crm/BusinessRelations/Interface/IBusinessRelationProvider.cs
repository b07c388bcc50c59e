/*
 * Contract for top-level business relations: create returns a response object rather than the
 * relation, put replaces by id, get reads one, and list takes filter parameters.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface
{
    public interface IBusinessRelationProvider
    {
        Task<BusinessRelationResponse> CreateAsync(BusinessRelation businessRelation);
        Task PutAsync(string id, BusinessRelation entity);

        Task<BusinessRelation> GetAsync(string id);
        Task<List<BusinessRelation>> ListAsync(List<FilterParameter> filters);


    }
}
