using System.Collections.Concurrent;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Application.Context
{
    /// <summary>
    /// Process-wide store of the connection values (base URL, sign-in and company). It is static,
    /// so a value set on one thread is seen by providers running on any other.
    /// </summary>
    public static class CustomContext
    {
        private static readonly ConcurrentDictionary<string, object> Values = new ConcurrentDictionary<string, object>();

        static CustomContext()
        {
            // Every Flurl call carries the stored sign-in token, once one has been set.
            FlurlHttp.GlobalSettings.BeforeCall = call =>
            {
                var token = Get<string>(Keys.AuthorizationToken);
                if (!string.IsNullOrEmpty(token))
                {
                    call.Request.WithOAuthBearerToken(token);
                }
            };
        }

        /// <summary>
        /// Returns default(T) for a key that was never set.
        /// </summary>
        public static T Get<T>(string key)
        {
            return Values.TryGetValue(key, out var value) ? (T)value : default;
        }

        public static void Set(string key, object value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// The key names, the same strings as ContextKeyConstants.
        /// </summary>
        public static class Keys
        {
            public const string BaseUrl = ContextKeyConstants.BASE_URL;
            public const string AuthorizationToken = ContextKeyConstants.AUTHORIZATION_HEADER;
        }
    }
}
