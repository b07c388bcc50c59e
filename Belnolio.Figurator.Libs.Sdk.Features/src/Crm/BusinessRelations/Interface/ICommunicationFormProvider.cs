/*
 * Contract for creating communication forms; one overload ties the form to an address of a
 * business relation, the other takes only the relation id.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface
{
    public interface ICommunicationFormProvider
    {
        Task<CommunicationFormResponse> CreateAsync(string businessRelationId, string businessRelationAddressId, CommunicationForm communicationForm);
        Task<CommunicationFormResponse> CreateAsync(string businessRelationId, CommunicationForm communicationForm);
        
    }
}
