/*
 * Contract for creating, replacing, listing and deleting document receivers of one business
 * relation; each single-receiver call takes the relation id plus the receiver id.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface
{
    /// <summary>
    /// Document receivers of a business relation.
    /// </summary>
    public interface IBusinessRelationDocumentReceiverProvider
    {
        Task<BusinessRelationDocumentReceiverResponse> CreateAsync(string businessRelationId, BusinessRelationDocumentReceiver businessRelationDocumentReceiver);
        Task PutAsync(string id, string documentReceiverId, BusinessRelationDocumentReceiver entity);

        /// <summary>
        /// Despite its name, returns a list of the relation's receivers narrowed by the given
        /// filters.
        /// </summary>
        Task<List<BusinessRelationDocumentReceiver>> GetAsync(string id, List<FilterParameter> filters);
        Task DeleteAsync(string id, string documentReceiverId);

    }
}
