/*
 * A generic store keyed by string, where expiresIn may be omitted and is then null.
 */
using System;

namespace Belnolio.Figurator.Libs.Shared.Features.Cache.Interfaces
{
    public interface ICacheProvider
    {
        void Set<T>(string key, T value, TimeSpan? expiresIn = null);
        T Get<T>(string key);
    }
}
