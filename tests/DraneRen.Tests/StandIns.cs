/*
 * Starts the program's outside systems once for a test collection. It creates a temp folder tree,
 * starts the REST API server with one user, and starts a pyftpdlib FTP server process, each on a
 * free loopback port. The constructor builds a StdAppSettings pointing at both servers, registers
 * the services, and calls Use. Use puts those settings into the program's process-wide state and
 * signs in. Dispose stops both servers and deletes the temp folder.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models;
using DraneRen.DataTypes;
using DraneRen.Features.Invoice.InvoiceStatusReport;
using DraneRen.Utils;
using Microsoft.Extensions.DependencyInjection;
using RestApiStub;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>
    /// The outside systems of the program's jobs on loopback: the REST API stand-in in-process and an
    /// FTP server (Debian's pyftpdlib) on a temp folder. The program's settings point at both, its
    /// data folder is a temp folder, and the context is signed in as MainForm_Load does.
    /// Call Use() at the start of each test: settings and context are process-wide.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// The API user and the FTP account here must match what Use and the FTP settings send.
        /// </summary>
        public const string ApiUser = "tester", ApiPassword = "secret", CompanyId = "7", FtpUser = "ftpuser", FtpPassword = "ftppass";

        public RestApiServer Api { get; }
        public string FtpRoot { get; }
        public string DataDir { get; }
        internal StdAppSettings Settings { get; }
        /// <summary>
        /// Holds the ftp and data folders; Dispose deletes it.
        /// </summary>
        readonly string root;
        readonly Process ftp;

        public StandIns()
        {
            // The GUID keeps the folders of separate or leftover runs apart.
            root = Path.Combine(Path.GetTempPath(), "DraneRenTests" + Guid.NewGuid().ToString("N"));
            FtpRoot = Directory.CreateDirectory(Path.Combine(root, "ftp")).FullName;
            DataDir = Directory.CreateDirectory(Path.Combine(root, "data")).FullName;

            Api = new RestApiServer(FreePort());
            Api.Users.Add(new ApiUser { UserName = ApiUser, Password = ApiPassword, CompanyId = CompanyId });
            Api.Start();

            int ftpPort = FreePort();
            // -w gives the FTP user write access, which uploads need. -d serves FtpRoot, so files
            // the tests write there are what the program downloads.
            ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {ftpPort} -w -d \"{FtpRoot}\" -u {FtpUser} -P {FtpPassword}")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Output is read in the background so the pipes never fill up and stall the server
            // process.
            ftp.BeginErrorReadLine();
            ftp.BeginOutputReadLine();
            // Blocks until the server accepts connections, before any test can use it.
            WaitForPort(ftpPort);

            Settings = new StdAppSettings();
            var vbs = Settings.VbsConnectionSettings;
            vbs.FiguratorHostUrl = Api.BaseUrl;
            vbs.CompanyId = CompanyId;
            vbs.IntegrationUsername = ApiUser;
            vbs.IntegrationPassword = ApiPassword;
            vbs.CountryId = "SE";
            vbs.LanguageId = "SV";
            vbs.CurrencyId = "SEK";
            vbs.EmailCommunicationId = Guid.NewGuid();
            vbs.MobileCommunicationId = Guid.NewGuid();
            // Fetch and upload go to the same server and account. Passive mode makes the client
            // open the data connections.
            foreach (BELNOLIO.Helpers.FTP.FtpBaseSettings f in new BELNOLIO.Helpers.FTP.FtpBaseSettings[] { Settings.FtpGetSettings, Settings.FtpPutSettings })
            {
                f.Hostname = "127.0.0.1";
                f.Port = ftpPort;
                f.Username = FtpUser;
                f.Password = FtpPassword;
                f.PassiveMode = true;
            }
            Settings.FtpGetSettings.DeleteFile = true;

            // As Program.Main: the SDK services and the one the program adds.
            ServiceLocator.Init(new ServiceCollection().AddFiguratorServices().AddTransient<ExportInvoiceStatusService>());
            // Use gets the authentication provider from ServiceLocator, so it must run after Init.
            Use();
        }

        /// <summary>Points the program's settings, data folder and signed-in context at the stand-ins.</summary>
        public void Use()
        {
            // This change goes into Settings.Default, which Dispose reloads to drop it.
            Properties.Settings.Default["DataPath"] = DataDir;
            Globals.Instance.Settings = Settings;
            // As MainForm_Load: base URL, sign-in, then the context values the SDK reads.
            var vbs = Globals.Instance.GetVBConnectionSettings();
            CustomContext.Set("BaseUrl", vbs.FiguratorHostUrl);
            // Blocks on the async sign-in, so the token is in the context before the test
            // continues.
            var auth = ServiceLocator.GetService<IAuthenticationProvider>().AuthenticateAsync(new AuthenticationRequest
            {
                UserName = vbs.IntegrationUsername,
                Password = vbs.IntegrationPassword,
                CompanyId = vbs.CompanyId
            }).GetAwaiter().GetResult();
            CustomContext.Set("Username", vbs.IntegrationUsername);
            CustomContext.Set("Password", vbs.IntegrationPassword);
            // The token and the company id are taken from the sign-in response, not from the
            // settings.
            CustomContext.Set("AuthorizationToken", auth.Token);
            CustomContext.Set("CompanyId", auth.CompanyId);
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick a free port. The listener is stopped so the server can bind
            // that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void WaitForPort(int port)
        {
            // Up to 100 tries, 100 ms apart (about ten seconds), before giving up.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // The first successful connection returns at once.
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new Exception("FTP server did not start on port " + port);
        }

        public void Dispose()
        {
            Api.Dispose();
            Properties.Settings.Default.Reload();
            // Kills the process only if it is still running, then waits up to 5 s so it no longer
            // holds the folder when it is deleted.
            if (!ftp.HasExited) ftp.Kill();
            ftp.WaitForExit(5000);
            // A folder that cannot be deleted is left behind rather than failing teardown.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// xUnit creates one StandIns for all classes in this collection and disposes it after the last
    /// one. Tests in one collection do not run in parallel.
    /// </summary>
    [CollectionDefinition("standins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
