/*
 * Contract that lists all countries, taking no arguments.
 */
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces
{
    public interface ICountryProvider
    {
        Task<List<Country>> ListAsync();
    }
}
