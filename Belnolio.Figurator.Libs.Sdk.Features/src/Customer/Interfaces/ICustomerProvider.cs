/*
 * Contract to read, replace and filter-list customers by id; Models.Customer is qualified to avoid
 * the namespace of the same name.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces
{
    public interface ICustomerProvider
    {
        Task<Models.Customer> GetAsync(string id);

        Task PutAsync(string id, Models.Customer customer);

        Task<List<Models.Customer>> ListAsync(List<FilterParameter> filters);
    }
}
