/*
 * Contract that lists all languages, taking no arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces
{
    public interface ILanguageProvider
    {
        Task<List<Language>> ListAsync();
    }
}
