using System;
using System.Collections.Concurrent;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Interfaces;

namespace Belnolio.Figurator.Libs.Sdk.Features.Cache.Providers
{
    /// <summary>
    /// Process-local cache. An entry without expiry lives as long as the provider; an expired
    /// entry reads as default(T).
    /// </summary>
    public class InMemoryCacheProvider : ICacheProvider
    {
        private readonly ConcurrentDictionary<string, Tuple<object, DateTime?>> _entries = new ConcurrentDictionary<string, Tuple<object, DateTime?>>();

        public void Set<T>(string key, T value, TimeSpan? expiresIn = null)
        {
            _entries[key] = Tuple.Create<object, DateTime?>(value, DateTime.UtcNow + expiresIn);
        }

        public T Get<T>(string key)
        {
            if (_entries.TryGetValue(key, out var entry) && (entry.Item2 == null || entry.Item2 > DateTime.UtcNow))
            {
                return (T)entry.Item1;
            }

            return default;
        }
    }
}
