/*
 * Starts the API server once per test collection, builds a service provider and signs in through
 * it. The token is kept for tests that need a signed-in context. Dispose releases the provider
 * first and then the server.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models;
using Microsoft.Extensions.DependencyInjection;
using RestApiStub;
using Xunit;

namespace Sdk.Tests
{
    // The REST API stand-in on a free loopback port, the providers as AddFiguratorServices registers
    // them, and a sign-in through AuthenticationProvider; shared by the API job tests.
    public sealed class ApiStandIn : IDisposable
    {
        public const string UserName = "tester", Password = "secret", CompanyId = "7";

        public RestApiServer Server { get; }
        public string Token { get; }
        readonly ServiceProvider services;

        public ApiStandIn()
        {
            // Port 0 picks a free port. The listener is stopped before the server binds that port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            Server = new RestApiServer(((IPEndPoint)port.LocalEndpoint).Port);
            port.Stop();
            Server.Users.Add(new ApiUser { UserName = UserName, Password = Password, CompanyId = CompanyId });
            Server.Start();
            // Sets the base URL and clears any token left by other tests before the services are
            // built and the sign-in runs.
            UseContext(null);
            services = new ServiceCollection().AddFiguratorServices().BuildServiceProvider();
            // The token is kept here but not put into the context.
            Token = Get<IAuthenticationProvider>().AuthenticateAsync(SignIn(Password)).GetAwaiter().GetResult().Token;
        }

        /// <summary>
        /// Builds a request for the fixture's user and company with whatever password the caller
        /// passes.
        /// </summary>
        public static AuthenticationRequest SignIn(string password) =>
            new AuthenticationRequest { UserName = UserName, Password = password, CompanyId = CompanyId };

        // CustomContext is process-wide and other tests change it, so every test sets it again.
        public void UseContext(string token)
        {
            CustomContext.Set(CustomContext.Keys.BaseUrl, Server.BaseUrl);
            CustomContext.Set(CustomContext.Keys.AuthorizationToken, token);
        }

        /// <summary>
        /// GetRequiredService throws if T is not registered.
        /// </summary>
        public T Get<T>() => services.GetRequiredService<T>();

        public void Dispose()
        {
            services.Dispose();
            Server.Dispose();
        }
    }

    /// <summary>
    /// One ApiStandIn is shared by every class in the "api" collection.
    /// </summary>
    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiStandIn>
    {
    }
}
