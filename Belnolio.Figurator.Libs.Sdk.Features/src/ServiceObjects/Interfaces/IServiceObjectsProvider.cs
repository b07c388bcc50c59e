/*
 * Contract that lists service objects matching the given filter parameters.
 */
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Interfaces
{
    public interface IServiceObjectsProvider
    {
        Task<List<ServiceObject>> ListAsync(List<FilterParameter> filters);
    }
}
