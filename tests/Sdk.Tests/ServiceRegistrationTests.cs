/*
 * Sets the base URL in the static context, builds a container from AddFiguratorServices, and
 * checks that each registered service type resolves to an instance assignable to that type.
 */
using System.Linq;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Sdk.Tests
{
    public class ServiceRegistrationTests
    {
        [Fact]
        public void AddFiguratorServices_ResolvesEveryRegisteredProvider()
        {
            CustomContext.Set(CustomContext.Keys.BaseUrl, "http://127.0.0.1:5080/");
            var services = new ServiceCollection().AddFiguratorServices();

            using (var provider = services.BuildServiceProvider())
            {
                // The registration count is pinned, so adding or removing a provider means
                // updating this number.
                Assert.Equal(45, services.Count);
                // GetRequiredService throws for any registration that cannot be built, so every
                // registration is resolved at least once here.
                Assert.All(services, d => Assert.IsAssignableFrom(d.ServiceType, provider.GetRequiredService(d.ServiceType)));
            }
        }
    }
}
