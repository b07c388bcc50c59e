/*
 * String keys for context values. Lookups match the values, not the constant names, so
 * AUTHORIZATION_HEADER stands for the key AuthorizationToken.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Application.Constants
{
    public class ContextKeyConstants
    {
        public const string BASE_URL = "BaseUrl";
        public const string USERNAME = "Username";
        public const string PASSWORD = "Password";
        public const string COMPANY_ID = "CompanyId";

        public const string AUTHORIZATION_HEADER = "AuthorizationToken";
    }
}
