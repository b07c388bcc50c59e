/*
 * Lists available entries as plain strings, unpaged, and sends a PrintLabel, getting a PrintLabel
 * back.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Shared.Features.Printing.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Printing.Interface
{
    public interface IPrintProvider
    {
        Task<List<string>> GetListAsync();
        Task<PrintLabel> PostAsync(PrintLabel label);
    }
}
