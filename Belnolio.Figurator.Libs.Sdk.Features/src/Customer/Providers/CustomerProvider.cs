/*
 * Reads and writes customers under services/Customer/customers, using the base URL from
 * CustomContext. Both reads parse the response into an EntityObjectContainer and take Customer or
 * Customers from it. The update sends the body from ToJson and returns nothing, passing the raw
 * response to FlurlHelper for status handling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Extensions;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Providers
{
    public class CustomerProvider : ICustomerProvider
    {
        private static readonly string CustomerUrlSuffix = Url.Combine("services", "Customer");

        public async Task PutAsync(string id, Models.Customer entity)
        {
            // With any status accepted, the outcome for error codes rests on
            // FlurlHelper.HandleFlurlResponseExceptions, not on Flurl throwing.
            var response = await CustomContext.Get<string>("BaseUrl")
                .AllowAnyHttpStatus()
                .AppendPathSegments(CustomerUrlSuffix, "customers", id)
                .WithHeader("Content-Type", "application/json; charset=utf-8")
                .PutStringAsync(entity.ToJson());

            await FlurlHelper.HandleFlurlResponseExceptions(response);
        }

        public async Task<Models.Customer> GetAsync(string id)
        {
            // Only 404 is let through without an exception. It becomes a null result, so callers
            // can tell a missing customer apart from other failures, which still throw.
            var response = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CustomerUrlSuffix, "customers", id)
                .AllowHttpStatus("404")
                .GetAsync();

            return response.StatusCode == 404
                ? null
                : (await response.GetJsonAsync<EntityObjectContainer>()).Customer;
        }

        public async Task<List<Models.Customer>> ListAsync(List<FilterParameter> filters)
        {
            // The filters become query parameters through the ToQueryParameters extension, and
            // null values are then dropped by NullValueHandling.Ignore.
            var queryParams = filters.ToQueryParameters();

            var containerOuterWrapper = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CustomerUrlSuffix, "customers")
                .SetQueryParams(queryParams, NullValueHandling.Ignore)
                .GetAsync()
                .ReceiveJson<EntityObjectContainer>();

            return containerOuterWrapper.Customers;
        }
    }
}
