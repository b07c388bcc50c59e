/*
 * Posts communication forms to the CRM service, either under a business relation's address or
 * under the relation itself. Both overloads build the path from the "BaseUrl" context value, send
 * the form's ToJson body, let any status through to HandleFlurlResponseExceptions and read a
 * CommunicationFormResponse.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Flurl;
using Flurl.Http;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Providers;

public class CommunicationFormProvider : ICommunicationFormProvider
{
        /// <summary>
        /// Same "services/BusinessRelation" prefix as BusinessRelationProvider uses.
        /// </summary>
        private static readonly string BusinessRelationUrlSuffix = Url.Combine("services", "BusinessRelation");

        /// <summary>
        /// Targets the address's "communicationforms" path, so the form is tied to that address and
        /// not only to the relation.
        /// </summary>
        public async Task<CommunicationFormResponse> CreateAsync(string businessRelationId, string businessRelationAddressId, CommunicationForm communicationForm)
        {
            // Construct the URL
            var url = CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", businessRelationId, "addresses", businessRelationAddressId, "communicationforms").AllowAnyHttpStatus();

            // Send the request
            return await (await (await url.WithHeader("Content-Type", "application/json; charset=utf-8")
                    .PostStringAsync(communicationForm.ToJson()))
                        .HandleFlurlResponseExceptions())
                            .GetJsonAsync<CommunicationFormResponse>();

        }

        /// <summary>
        /// Posts to the relation's own communicationforms path, with no address segment. The form's
        /// ToJson output is the whole body, so an FK_BusinessRelationID set on the form is sent as
        /// well, alongside the id in the path.
        /// </summary>
        public async Task<CommunicationFormResponse> CreateAsync(string businessRelationId, CommunicationForm communicationForm)
        {
            // Construct the URL
            var url = CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(BusinessRelationUrlSuffix, "businessrelations", businessRelationId, "communicationforms").AllowAnyHttpStatus();

            // Send the request
            return await (await (await url.WithHeader("Content-Type", "application/json; charset=utf-8")
                    .PostStringAsync(communicationForm.ToJson()))
                        .HandleFlurlResponseExceptions())
                            .GetJsonAsync<CommunicationFormResponse>();
        }
}
