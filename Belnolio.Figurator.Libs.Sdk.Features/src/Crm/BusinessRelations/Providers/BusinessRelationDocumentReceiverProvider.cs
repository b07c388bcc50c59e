/*
 * Client for the document receivers of one business relation: create, replace, filtered lookup and
 * delete against {BaseUrl}/services/BusinessRelation/businessrelations/{id}/documentreceivers. The
 * base address comes from the "BaseUrl" value in CustomContext. Writes and deletes let any status
 * through and pass the response to HandleFlurlResponseExceptions, while the lookup lets only 404
 * through and turns it into null.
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
using Ex = Belnolio.Figurator.Libs.Sdk.Extensions;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Providers
{
    public class BusinessRelationDocumentReceiverProvider : IBusinessRelationDocumentReceiverProvider
    {
        static readonly string BusinessRelationUrlSuffix = Url.Combine("services", "BusinessRelation");

        public async Task<BusinessRelationDocumentReceiverResponse> CreateAsync(string businessRelationId, BusinessRelationDocumentReceiver businessRelationDocumentReceiver)
        {
            // The body is the receiver's own ToJson output, sent as a UTF-8 JSON string, and the
            // parsed result is read from the response that HandleFlurlResponseExceptions returns.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", businessRelationId, "documentreceivers").WithHeader("Content-Type", "application/json; charset=utf-8").PostStringAsync(businessRelationDocumentReceiver.ToJson());
            flurlResponse = await flurlResponse.HandleFlurlResponseExceptions();
            return await flurlResponse.GetJsonAsync<BusinessRelationDocumentReceiverResponse>();
        }

        /// <summary>
        /// The second argument is the document receiver id.
        /// </summary>
        public async Task PutAsync(string id, string documentReceiverId, BusinessRelationDocumentReceiver entity)
        {
            // documentReceiverId becomes the last path segment, so the PUT targets one existing
            // receiver under the relation given by id.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", id, "documentreceivers", documentReceiverId).WithHeader("Content-Type", "application/json; charset=utf-8").PutStringAsync(entity.ToJson());
            flurlResponse = await flurlResponse.HandleFlurlResponseExceptions();
        }

        public async Task<List<BusinessRelationDocumentReceiver>> GetAsync(string id, List<FilterParameter> filters)
        {
            // Filters become query string pairs through
            // FilterParameterExtensions.ToQueryParameters before the path is built; Flurl keeps
            // the query parameters when path segments are appended afterwards.
            IDictionary<string, string> queryParameters = Ex.FilterParameterExtensions.ToQueryParameters(filters);
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowHttpStatus("404").SetQueryParams(queryParameters).AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", id, "documentreceivers").GetAsync();

            // 404 returns null instead of an empty list, as in the contact person lookup; other
            // error statuses throw from Flurl.
            if(flurlResponse.StatusCode == 404)
            {
                return null;
            }

            // A success body is read as the non-generic EntityObjectContainer, and only its
            // BusinessRelationDocumentReceivers list is returned.
            return (await flurlResponse.GetJsonAsync<EntityObjectContainer>()).BusinessRelationDocumentReceivers;
        }

        public async Task DeleteAsync(string id, string documentReceiverId)
        {
            // DELETE sends no body, so no Content-Type header is set; the response is only passed
            // to HandleFlurlResponseExceptions and then dropped.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", id, "documentreceivers", documentReceiverId).DeleteAsync();
            flurlResponse = await flurlResponse.HandleFlurlResponseExceptions();
        }
    }
}
