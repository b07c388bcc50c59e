/*
 * Offers two calls: a ping that returns no result and a fetch of the company list as
 * BelnolioErpCompany items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Company.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Application.Interfaces
{
    public interface IApplicationProvider
    {
        Task PingAsync();
        Task<List<BelnolioErpCompany>> GetCompaniesAsync();
    }
}
