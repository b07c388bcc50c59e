/*
 * Contract that lists every communication type, with no filter or paging arguments.
 */
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Interfaces
{
    public interface ICommunicationTypeProvider
    {
        Task<List<CommunicationType>> ListAsync();
    }
}
