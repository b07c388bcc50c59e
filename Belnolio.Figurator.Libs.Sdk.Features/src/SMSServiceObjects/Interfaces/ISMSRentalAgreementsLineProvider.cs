/*
 * Contract that adds lines to an SMS rental agreement by id; the two overloads accept a plain line
 * or a sales line and return nothing.
 */
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models.Line;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.SMSServiceObjects.Interfaces
{
    public interface ISMSRentalAgreementsLineProvider
    {
        Task CreateAsync(string smsRentalAgreementId, SMSRentalAgreementLine smsRentalAgreementLine);
        Task CreateAsync(string smsRentalAgreementId, SMSRentalAgreementSalesLine smsRentalAgreementLine);
    }
}
