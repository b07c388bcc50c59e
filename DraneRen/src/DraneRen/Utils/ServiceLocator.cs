using Microsoft.Extensions.DependencyInjection;
using System;

namespace DraneRen.Utils
{
    /// <summary>
    /// Gives access to the services registered at program start.
    /// </summary>
    public static class ServiceLocator
    {
        private static IServiceProvider provider;

        public static void Init(IServiceCollection services)
        {
            provider = services.BuildServiceProvider();
        }

        public static T GetService<T>()
        {
            return provider.GetRequiredService<T>();
        }
    }
}
