/*
 * Generic Flurl client for line records nested under an entity. Requests go to
 * EntityPath/{id}/EntityLinePath, plus /{lineId} for get, put and delete. Flurl's own status
 * exceptions are switched off, so every response reaches HandleFlurlResponseExceptions. That check
 * returns the response only below status 300, so JSON is read only on success. Post and put call
 * Validate on the entity before building any request.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Api.Exceptions;
using Belnolio.Figurator.Libs.Shared.Features.Shared.Validator;
using Flurl;
using Flurl.Http;
using System;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Api.Entities
{
    public class EntityLineBaseProvider<TE>
    {
        public virtual string EntityPath { get; set; }
        /// <summary>
        /// Middle URL segment: e.g. EntityPath orders, id 7, EntityLinePath lines and lineId 3 give
        /// orders/7/lines/3.
        /// </summary>
        public virtual string EntityLinePath { get; set; }


        public async Task<TE> GetAsync(string id , string lineId)
        {
            IFlurlResponse response = await EntityPath.AppendPathSegments(id, EntityLinePath,lineId)
                .AllowAnyHttpStatus()
                .GetAsync();

            var validatedResponse= await this.HandleFlurlResponseExceptions(response);

            return await validatedResponse.GetJsonAsync<TE>();

        }
        public async Task<TE> PostAsync(string id, TE entity)
        {
            entity.Validate();

            IFlurlResponse response = await EntityPath
                    .AppendPathSegments(id, EntityLinePath)
                    .AllowAnyHttpStatus()
                    .PostJsonAsync(entity);

            var validatedResponse = await this.HandleFlurlResponseExceptions(response);

            return await validatedResponse.GetJsonAsync<TE>();

        }

        public async Task<TE> PutAsync(string id,string lineId, TE entity)
        {
            entity.Validate();

            IFlurlResponse response = await EntityPath
                .AppendPathSegments(id, EntityLinePath,lineId)
                .AllowAnyHttpStatus()
                .PutJsonAsync(entity);

            var validatedResponse = await this.HandleFlurlResponseExceptions(response);

            return await validatedResponse.GetJsonAsync<TE>();

        }

        public async Task DeleteAsync(string id, string lineId)
        {
            var response = await EntityPath.AppendPathSegments(id,EntityLinePath,lineId)
                    .AllowAnyHttpStatus()
                    .DeleteAsync();
          // Delete reads no body, so the status check is its whole outcome.
          await HandleFlurlResponseExceptions(response);
        }






        /// <summary>
        /// Status mapping: 200 or 204 pass through; 404 throws NotFoundException with a fixed
        /// message; any other code from 300 up, e.g. 302, 409 or 500, throws Exception carrying the
        /// response body text.
        /// </summary>
        private async Task<IFlurlResponse> HandleFlurlResponseExceptions(IFlurlResponse flurlResponse)
        {
            if (flurlResponse.StatusCode < 300)
            {
                return flurlResponse;
            }
            else if (flurlResponse.StatusCode == 404)
            {
                throw new NotFoundException("The entity was not found");
            }
            else if (flurlResponse.StatusCode < 500)
            {
                throw new Exception(await flurlResponse.GetStringAsync());
            }
            else
            {
                throw new Exception(await flurlResponse.GetStringAsync());
            }
        }





    }
    }
