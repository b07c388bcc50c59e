/*
 * Posts a customer as a JSON string to services/Customer/customers/{businessRelationId} and
 * returns the parsed CustomerResponse.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Providers
{
    public class CustomerBusinessProvider : ICustomerBusinessProvider
    {
        private static readonly string CustomerBusinessUrlSuffix = Url.Combine("services", "Customer");

        public async Task<CustomerResponse> PostAsync(string businessRelationId, Models.Customer customer)
        {
            // AllowAnyHttpStatus keeps Flurl from throwing on error codes, so every response,
            // failed or not, goes through FlurlHelper.HandleFlurlResponseExceptions. The content
            // type is set by hand because the body is a string from ToJson.
            var response = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AllowAnyHttpStatus()
                .AppendPathSegments(CustomerBusinessUrlSuffix, "customers", businessRelationId)
                .WithHeader("Content-Type", "application/json; charset=utf-8")
                .PostStringAsync(customer.ToJson());

            // The body is read from the response the helper returns, not from the original
            // response.
            return await (await FlurlHelper.HandleFlurlResponseExceptions(response))
                .GetJsonAsync<CustomerResponse>();
        }
    }
}
