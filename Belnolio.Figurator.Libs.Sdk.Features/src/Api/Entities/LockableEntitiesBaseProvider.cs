/*
 * Adds lock and unlock calls to EntityProvider. Both send a PUT with a null JSON body to
 * EntityPath/{id}/lock or EntityPath/{id}/unlock. Both pass the response through the
 * HandleFlurlResponseExceptions extension from the Helpers namespace before using it. Lock reads
 * an EntityLockStatus from the body; unlock returns nothing.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Exceptions;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Models;
using Belnolio.Figurator.Libs.Shared.Features.Shared.Validator;
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Api.Entities
{
    public class LockableEntitiesBaseProvider<TE> : EntityProvider<TE>
    {
        public async Task<EntityLockStatus> LockAsync(string id)
        {
            var response = await EntityPath.AppendPathSegments(id, "lock")
                    .AllowAnyHttpStatus()
                    .PutJsonAsync(null);

            var validatedResponse = await response.HandleFlurlResponseExceptions();
            return await validatedResponse.GetJsonAsync<EntityLockStatus>();
        }

        public async Task UnlockAsync(string id)
        {
            var response = await EntityPath.AppendPathSegments(id, "unlock")
                    .AllowAnyHttpStatus()
                    .PutJsonAsync(null);

            await response.HandleFlurlResponseExceptions();
        }
    }
}
