/*
 * Sends business relation records to the CRM service over HTTP with Flurl. Each call reads the
 * base URL from CustomContext under "BaseUrl" and appends
 * services/BusinessRelation/businessrelations, so that context value must be set before any call.
 * Create and update post the model's own ToJson output and pass the response through
 * HandleFlurlResponseExceptions. Reads send filters as query parameters and unwrap the
 * BusinessRelations list of the returned container.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Extensions;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Providers;

public class BusinessRelationProvider : IBusinessRelationProvider
{
        private static readonly string BusinessRelationUrlSuffix = Url.Combine("services", "BusinessRelation");
        public async Task<BusinessRelationResponse> CreateAsync(BusinessRelation businessRelation)
        {
            var relationModel = businessRelation.ToJson();
            // AllowAnyHttpStatus stops Flurl from throwing on a non-success status, so the
            // response reaches HandleFlurlResponseExceptions before the body is read as a
            // BusinessRelationResponse.
            return await (await (await CustomContext.Get<string>("BaseUrl").AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations").AllowAnyHttpStatus()
                .WithHeader("Content-Type", "application/json; charset=utf-8")
                .PostStringAsync(relationModel)).HandleFlurlResponseExceptions()).GetJsonAsync<BusinessRelationResponse>();
        }
        
        public async Task PutAsync(string id, BusinessRelation entity)
        {
            var relationModel = entity.ToJson();
            // The id goes in the path, while the body holds only the fields set on entity, as
            // built by ToJson.
            await (await CustomContext.Get<string>("BaseUrl").AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", id).AllowAnyHttpStatus()
                .WithHeader("Content-Type", "application/json; charset=utf-8")
                .PutStringAsync(relationModel)).HandleFlurlResponseExceptions();
        }
        
        public async Task<BusinessRelation?> GetAsync(string id)
        {
            // A single equality filter on the relation id key, the same key the model's
            // BusinessRelationID property uses.
            var filter = new List<FilterParameter>()
            {
                new()
                {
                    Field = "BusinessRelation:BusinessRelationID", Operator = Helpers.Operator.Equals, Value = id
                }
            };
            
            var filters = filter.ToQueryParameters();
            
            // There is no AllowAnyHttpStatus here, so Flurl throws on a non-success status.
            var response = await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations")
                .SetQueryParams(filters)
                .GetAsync();
            
            var parsedResponse = await response.GetJsonAsync<EntityObjectContainer>();
            
            return parsedResponse.BusinessRelations.Any() ? parsedResponse.BusinessRelations.First() : null;
        }
        
        public async Task<List<BusinessRelation>> ListAsync(List<FilterParameter> filters)
        {
            var filter= filters.ToQueryParameters();
            
            var response = await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations")
                .SetQueryParams(filter)
                .GetAsync();
            
            await response.GetStringAsync();
            
            var parsedResponse = await response.GetJsonAsync<EntityObjectContainer>();
            return parsedResponse.BusinessRelations;
        }
}
