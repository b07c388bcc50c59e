/*
 * Reads and creates the contact persons of one business relation at
 * {BaseUrl}/services/ContactPerson/contactPersons/{businessRelationId}, with the base address
 * taken from the "BaseUrl" value in CustomContext. GetAsync returns null when the service answers
 * 404.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models;
using Flurl;
using Flurl.Http;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Providers
{
    public class ContactPersonProvider : IContactPersonProvider
    {
        static readonly string ContactPersonUrlSuffix = Url.Combine("services", "ContactPerson");

        public async Task<List<ContactPersonListItem>> GetAsync(string businessRelationId)
        {
            // Only 404 is allowed through and checked by hand below; other error statuses throw
            // from Flurl.
            IFlurlResponse flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowHttpStatus("404").AppendPathSegments(ContactPersonUrlSuffix, "contactPersons", businessRelationId).GetAsync();

            if (flurlResponse.StatusCode == 404)
            {
                // Callers must therefore handle null as well as an empty list.
                return null;
            }

            // A success body is read as a bare JSON array, unlike the container shape read by the
            // business relation providers.
            return await flurlResponse.GetJsonAsync<List<ContactPersonListItem>>();
        }

        public async Task<ContactPersonResponse> CreateAsync(string businessRelationId, Models.ContactPerson contactPerson)
        {
            // Uses the same URL as the lookup but POSTs the person's ToJson body;
            // AllowAnyHttpStatus lets every status reach HandleFlurlResponseExceptions before the
            // ContactPersonResponse is parsed.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl").AllowAnyHttpStatus().AppendPathSegments(ContactPersonUrlSuffix, "contactPersons", businessRelationId).WithHeader("Content-Type", "application/json; charset=utf-8").PostStringAsync(contactPerson.ToJson());
            flurlResponse = await flurlResponse.HandleFlurlResponseExceptions();
            return await flurlResponse.GetJsonAsync<ContactPersonResponse>();
        }
    }
}
