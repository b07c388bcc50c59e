using Microsoft.Extensions.DependencyInjection;
using System;

namespace DraneRen.Utils
{
    /// <summary>
    /// Ger åtkomst till tjänsterna som registreras vid programstart.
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
