/*
 * Contract that lists all currencies; Currency comes from the Communication models namespace.
 */
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces
{
    public interface ICurrencyProvider
    {
        Task<List<Currency>> ListAsync();
    }
}
