/*
 * Wraps the business relation address endpoints of the HTTP service in async methods that create,
 * replace and list the addresses of one business relation. Each call builds its URL from the value
 * stored under "BaseUrl" in CustomContext plus a fixed services/BusinessRelation prefix, so that
 * value must be set before any call.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Providers
{
    public class BusinessRelationAddressProvider : IBusinessRelationAddressProvider
    {
        /// <summary>
        /// Combined once into "services/BusinessRelation" and appended ahead of the resource
        /// segments, giving for example
        /// {BaseUrl}/services/BusinessRelation/businessrelations/{id}/addresses.
        /// </summary>
        static readonly string BusinessRelationUrlSuffix = Url.Combine("services", "BusinessRelation");

        public async Task<BusinessRelationAddressResponse> CreateAsync(string businessRelationId, BusinessRelationAddress businessRelationAddress)
        {
            // AllowAnyHttpStatus stops Flurl from throwing on error statuses, so every response
            // reaches HandleFlurlResponseExceptions, and the response it returns replaces the
            // original before the body is read.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", businessRelationId, "addresses").WithHeader("Content-Type", "application/json; charset=utf-8").PostStringAsync(businessRelationAddress.ToJson());
            flurlResponse = await flurlResponse.HandleFlurlResponseExceptions();
            return await flurlResponse.GetJsonAsync<BusinessRelationAddressResponse>();
        }

        public async Task PutAsync(string id, string businessRelationAddressId, BusinessRelationAddress entity)
        {
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", id, "addresses", businessRelationAddressId).WithHeader("Content-Type", "application/json; charset=utf-8").PutStringAsync(entity.ToJson());
            flurlResponse = await flurlResponse.HandleFlurlResponseExceptions();
        }

        public async Task<List<BusinessRelationAddress>> ListAsync(string id)
        {
            // There is no AllowHttpStatus call here, so an error status throws from Flurl instead
            // of going through HandleFlurlResponseExceptions.
            IFlurlResponse flurlResponse = await CustomContext.Get<string>("BaseUrl").AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", id, "addresses").GetAsync();
            return (await flurlResponse.GetJsonAsync<EntityObjectContainer>()).BusinessRelationAddreses;
        }
    }
}
