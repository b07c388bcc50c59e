using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Shared.Features.Shared.Validator;
using Flurl;
using Flurl.Http;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Api.Entities
{
    /// <summary>
    /// Base for an entity collection at EntityPath, an absolute URL set by the subclass. Any status
    /// is allowed through so FlurlHelper, not Flurl, decides which exception is thrown.
    /// </summary>
    public class EntityProvider<TE>
    {
        public string EntityPath { get; set; }

        public async Task<TE> GetAsync(string id)
        {
            IFlurlResponse response = await EntityPath.AppendPathSegment(id)
                .AllowAnyHttpStatus()
                .GetAsync();

            var validatedResponse = await response.HandleFlurlResponseExceptions();

            return await validatedResponse.GetJsonAsync<TE>();
        }

        public async Task<TE> PostAsync(TE entity)
        {
            // Validation runs before the request, so an invalid entity throws locally and nothing
            // is sent.
            entity.Validate();

            IFlurlResponse response = await EntityPath
                .AllowAnyHttpStatus()
                .PostJsonAsync(entity);

            var validatedResponse = await response.HandleFlurlResponseExceptions();

            return await validatedResponse.GetJsonAsync<TE>();
        }

        public async Task<TE> PutAsync(string id, TE entity)
        {
            entity.Validate();

            IFlurlResponse response = await EntityPath.AppendPathSegment(id)
                .AllowAnyHttpStatus()
                .PutJsonAsync(entity);

            var validatedResponse = await response.HandleFlurlResponseExceptions();

            return await validatedResponse.GetJsonAsync<TE>();
        }

        public async Task DeleteAsync(string id)
        {
            IFlurlResponse response = await EntityPath.AppendPathSegment(id)
                .AllowAnyHttpStatus()
                .DeleteAsync();

            // Only the status is checked. A successful delete has no body to read.
            await response.HandleFlurlResponseExceptions();
        }
    }
}
