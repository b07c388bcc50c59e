using Belnolio.Figurator.Libs.Sdk.Helpers;
using DraneRen.Controllers;
using DraneRen.Features.Invoice.InvoiceStatusReport;
using DraneRen.Helpers;
using DraneRen.Utils;
using DraneRen.Utils.Pipes;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Windows.Forms;

namespace DraneRen
{
    static class Program
    {
        /// <summary>
        /// The program's entry point. A second start with arguments hands them to the running
        /// instance and ends.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && PipeServer.SendToRunningInstance(Environment.GetCommandLineArgs()))
            {
                return;
            }

            AssemblyLocator.Init();
            // LogController.Init reads the config that SetupController may create, so Setup runs first.
            SetupController.Setup();
            LogController.Init();

            ServiceLocator.Init(new ServiceCollection()
                .AddFiguratorServices()
                .AddTransient<ExportInvoiceStatusService>());

            PipeServer.Start();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(MainForm.Instance);
        }
    }
}
