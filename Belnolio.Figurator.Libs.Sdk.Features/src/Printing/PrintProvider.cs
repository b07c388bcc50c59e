/*
 * Lists the available print labels and sends a label to be printed. EntityPath is set to
 * {BaseUrl}/belnolio/print when the object is built. Both calls turn off Flurl's status exceptions
 * and send the response through HandleFlurlResponseExceptions before reading JSON.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Printing.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Printing.Models;
using Flurl.Http;
using Flurl;

namespace Belnolio.Figurator.Libs.Sdk.Features.Printing;
public class PrintProvider : EntityProvider<PrintLabel>, IPrintProvider
{
    public PrintProvider()
    {
        EntityPath = Url.Combine(new[] { CustomContext.Get<string>("BaseUrl"), "belnolio", "print" });
    }

    public async Task<List<string>> GetListAsync()
    {
        // AllowAnyHttpStatus stops Flurl from throwing on error codes, so every status reaches
        // HandleFlurlResponseExceptions.
        var response = await EntityPath.AppendPathSegments("labels").AllowAnyHttpStatus().GetAsync().HandleFlurlResponseExceptions();
        return await response.GetJsonAsync<List<string>>();
    }

    public async Task<PrintLabel> PostAsync(PrintLabel label)
    {
        // Posts the label as JSON to .../print/label and reads back the PrintLabel that the server
        // returns.
        var response = await EntityPath.AppendPathSegments("label").AllowAnyHttpStatus().PostJsonAsync(label).HandleFlurlResponseExceptions();
        return await response.GetJsonAsync<PrintLabel>();
    }
}
