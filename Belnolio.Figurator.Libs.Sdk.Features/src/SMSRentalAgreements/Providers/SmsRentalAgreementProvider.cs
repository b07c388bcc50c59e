/*
 * Creates, checks for and lists rental agreements on the rentalagreements service path under the
 * BaseUrl held in CustomContext. CreateAsync and ExistsAsync let every status through and route
 * the response via FlurlHelper.HandleFlurlResponseExceptions before reading its JSON body.
 * ListAsync instead relies on Flurl's default status handling and unwraps the agreements from an
 * EntityObjectContainer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Belnolio.Figurator.Libs.Sdk.Extensions;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Providers
{
    public class SmsRentalAgreementProvider : ISMSRentalAgreementProvider
    {
        private static readonly string SMSRentalAgreementUrlSuffix =
            Url.Combine("services", "SMSRentalAgreement", "rentalagreements");

        public async Task<SMSRentalAgreementResponse> CreateAsync(SMSRentalAgreement smsRentalAgreement)
        {
            var flurlResponse = await CustomContext.Get<string>("BaseUrl")
                .AllowAnyHttpStatus()
                .AppendPathSegments(SMSRentalAgreementUrlSuffix)
                .WithHeader("Content-Type", "application/json; charset=utf-8")
                .PostStringAsync(smsRentalAgreement.ToJson());

            // The inner await yields the response returned by the handler; only then is its body
            // read as SMSRentalAgreementResponse.
            return await (await FlurlHelper.HandleFlurlResponseExceptions(flurlResponse)).GetJsonAsync<SMSRentalAgreementResponse>();
        }

        public async Task<SMSRentalAgreementExistsResponse> ExistsAsync(string externalOrderId, DateTime date)
        {
            // Flurl keeps the query apart from the path, so setting it before appending segments
            // still yields .../rentalagreements/exists?ExternalOrderId=...&Date=... The date is
            // sent as year-month-day only, dropping any time of day.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl")
                .AllowAnyHttpStatus()
                .SetQueryParams(new
                {
                    ExternalOrderId = externalOrderId,
                    Date = date.ToString("yyyy-MM-dd")
                })
                .AppendPathSegments(SMSRentalAgreementUrlSuffix, "exists")
                .GetAsync();

            return await (await FlurlHelper.HandleFlurlResponseExceptions(flurlResponse)).GetJsonAsync<SMSRentalAgreementExistsResponse>();
        }
        public async Task<List<SMSRentalAgreement>> ListAsync(List<FilterParameter> filters)
        {
            var queryParameters = filters.ToQueryParameters();

            // Without AllowAnyHttpStatus, Flurl throws FlurlHttpException for a non-success status
            // before any JSON is read.
            var flurlResponse = await CustomContext.Get<string>("BaseUrl")
                .AppendPathSegments(SMSRentalAgreementUrlSuffix)
                .SetQueryParams(queryParameters)
                .GetAsync();

            // A response without "RentalAgreements" returns null instead of an empty list.
            var entityObjectContainer = await flurlResponse.GetJsonAsync<EntityObjectContainer>();

            return entityObjectContainer.RentalAgreements;
        }
    }
}
