/*
 * Holds the result of authentication. There are no JsonProperty attributes, so Newtonsoft.Json
 * uses the C# property names as the JSON names.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models
{
    public class AuthenticationResponse
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string CompanyId { get; set; }
        public string Token { get; set; }
        public string TenantKey { get; set; }
        public string ClientId { get; set; }
    }
}
