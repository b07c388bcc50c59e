/*
 * Lists service objects by turning a list of FilterParameter values into query parameters and
 * GETting the serviceobjects path under BaseUrl. It reads the response into an
 * EntityObjectContainer and returns that container's ServiceObjects list.
 */
using Belnolio.Figurator.Libs.Sdk.Extensions;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Providers
{
    /// <summary>
    /// Lists service objects on the "services/SMSServiceObject" path, separate from the "belnolio"
    /// endpoints.
    /// </summary>
    public class ServiceObjectsProvider : IServiceObjectsProvider
    {
        private static readonly string ServiceObjectUrlSuffix = Url.Combine("services", "SMSServiceObject", "serviceobjects");

        public async Task<List<ServiceObject>> ListAsync(List<FilterParameter> filters)
        {
            var @params = filters.ToQueryParameters();
            // There is no AllowAnyHttpStatus here, so Flurl throws FlurlHttpException on a
            // non-success status, and only successful responses are deserialized.
            var response = await CustomContext.Get<string>("BaseUrl").AppendPathSegments(ServiceObjectUrlSuffix).SetQueryParams(@params).GetAsync()
                .ConfigureAwait(false);
            var container = await response.GetJsonAsync<EntityObjectContainer>();
            return container.ServiceObjects;
        }
    }
}
