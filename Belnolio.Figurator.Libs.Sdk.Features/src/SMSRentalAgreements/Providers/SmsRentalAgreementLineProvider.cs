/*
 * Adds lines to an existing rental agreement over HTTP. Each overload posts one line as JSON to a
 * child path of the agreement, then passes the raw response to
 * FlurlHelper.HandleFlurlResponseExceptions. The two overloads differ only in the line type and
 * the final path segment, lines or saleslines.
 */
using System;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models.Line;
using Belnolio.Figurator.Libs.Sdk.Features.SMSServiceObjects.Interfaces;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Providers;

public class SmsRentalAgreementLineProvider : ISMSRentalAgreementsLineProvider
{
        /// <summary>
        /// Url.Combine joins the parts with single slashes, giving
        /// services/SMSRentalAgreement/rentalagreements; SmsRentalAgreementProvider declares the
        /// same suffix.
        /// </summary>
        private static readonly string SMSRentalAgreementUrlSuffix =
        Url.Combine("services", "SMSRentalAgreement", "rentalagreements");

    public async Task CreateAsync(
            string smsRentalAgreementId, 
            SMSRentalAgreementLine smsRentalAgreementLine)
    {
        // AllowAnyHttpStatus stops Flurl from throwing on non-success codes, so the status check
        // is left to the handler awaited below. For example, id 42 posts to
        // {BaseUrl}/services/SMSRentalAgreement/rentalagreements/42/lines.
        var flurlResponse = await CustomContext.Get<string>("BaseUrl")
            .AllowAnyHttpStatus()
            .AppendPathSegments(SMSRentalAgreementUrlSuffix, smsRentalAgreementId, "lines")
            .WithHeader("Content-Type", "application/json; charset=utf-8")
            .PostStringAsync(smsRentalAgreementLine.ToJson());

        await FlurlHelper.HandleFlurlResponseExceptions(flurlResponse);
    }
    
    public async Task CreateAsync(
        string smsRentalAgreementId, 
        SMSRentalAgreementSalesLine smsRentalAgreementLine)
    {
        var flurlResponse = await CustomContext.Get<string>("BaseUrl")
            .AllowAnyHttpStatus()
            .AppendPathSegments(SMSRentalAgreementUrlSuffix, smsRentalAgreementId, "saleslines")
            .WithHeader("Content-Type", "application/json; charset=utf-8")
            .PostStringAsync(smsRentalAgreementLine.ToJson());

        await FlurlHelper.HandleFlurlResponseExceptions(flurlResponse);
    }
}
