/*
 * Carries sign-in fields as a Newtonsoft.Json payload, and each property is bound to an explicit
 * JSON name.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models
{
    public class AuthenticationRequest
    {
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("companyId")]
        public string CompanyId { get; set; }

        [JsonProperty("tenantKey")]
        public string TenantKey { get; set; }

        /// <summary>
        /// The other names are camelCase, but this one serializes as ClientId with a capital C.
        /// </summary>
        [JsonProperty("ClientId")]
        public string ClientId { get; set; }
    }
}
