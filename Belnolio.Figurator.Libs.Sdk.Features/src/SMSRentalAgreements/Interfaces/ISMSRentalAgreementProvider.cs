/*
 * Contract to create SMS rental agreements and list them by filter parameters. It also asks
 * whether one exists for an external order id on a given date, which returns a dedicated response
 * type.
 */
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces
{
    public interface ISMSRentalAgreementProvider
    {
        Task<SMSRentalAgreementResponse> CreateAsync(SMSRentalAgreement smsRentalAgreement);
        Task<List<SMSRentalAgreement>> ListAsync(List<FilterParameter> filters);

        Task<SMSRentalAgreementExistsResponse> ExistsAsync(string externalOrderId, DateTime date);
    }
}
