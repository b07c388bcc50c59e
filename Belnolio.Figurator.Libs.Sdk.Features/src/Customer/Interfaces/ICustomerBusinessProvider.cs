/*
 * Creates a customer under a business relation; the bare name Customer would bind to the enclosing
 * namespace, hence Models.Customer.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces
{
    public interface ICustomerBusinessProvider
    {
        Task<CustomerResponse> PostAsync(string businessRelationId,Models.Customer customer);
    }
}
