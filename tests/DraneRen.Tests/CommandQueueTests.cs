/*
 * Checks that command lines are parsed into switches and a template name, queued, and picked up,
 * both from the main form's timer and through the named pipe. Parse fills an
 * ApplicationCommandLines, Add enqueues it and raises onNewCommand, a timer1_Tick takes one queued
 * command, and PipeServer carries another process's arguments into the same queue. The queue and
 * the notification delegate are static, so each test clears them before and after. The assembly
 * attribute turns off parallel test runs, so tests sharing this and other static state never
 * overlap.
 */
using DraneRen.Helpers;
using DraneRen.Utils.Pipes;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraneRen.Tests
{
    public class CommandQueueTests
    {
        [Fact]
        public void ParsedCommandLineSetsItsSwitchesAndIsQueued()
        {
            ApplicationCommandLines.CommandQueue.Clear();
            int notified = 0;
            // Counts the notifications that Add raises.
            ApplicationCommandLines.onNewCommand += () => notified++;
            try
            {
                // The name after /profile becomes TemplateName; switches that are not given stay
                // false.
                var p = ApplicationCommandLines.Parse(new[] { "DraneRen.exe", "/importmembers", "/sendinvoicestats", "/profile", "P1", "/shutdown" });
                Assert.True(p.ImportMembers && p.SendInvoiceStats && p.Shutdown);
                Assert.False(p.ImportInvoices || p.CancelInvoices || p.Export);
                Assert.Equal("P1", p.TemplateName);
                // "/Template T2" sets TemplateName just as /profile does.
                Assert.Equal("T2", ApplicationCommandLines.Parse(new[] { "DraneRen.exe", "/Template", "T2", "/cancelinvoices" }).TemplateName);

                ApplicationCommandLines.Add(p);
                Assert.Same(p, ApplicationCommandLines.CommandQueue.Single());
                // One Add gives exactly one notification.
                Assert.Equal(1, notified);
            }
            finally
            {
                // Assigning null removes the counting lambda, and any other handler with it, so it
                // does not fire in later tests.
                ApplicationCommandLines.onNewCommand = null;
                ApplicationCommandLines.CommandQueue.Clear();
            }
        }

        [Fact]
        public void CommandQueuedWhileAJobRunsIsRunByTheNextTick()
        {
            // The second command arrived during the first one's job, when Updatecount leaves the timer alone.
            Globals.Instance.Settings = Globals.Instance.Settings ?? new DataTypes.StdAppSettings();
            ApplicationCommandLines.CommandQueue.Clear();
            // Two commands are queued, so after one tick exactly one must remain.
            ApplicationCommandLines.CommandQueue.Enqueue(new ApplicationCommandLines());
            ApplicationCommandLines.CommandQueue.Enqueue(new ApplicationCommandLines());
            using (var form = new MainForm())
            {
                // The private tick handler is called through reflection with a null sender, as the
                // timer would call it.
                typeof(MainForm).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.Single(ApplicationCommandLines.CommandQueue);
                Assert.True(((System.Windows.Forms.Timer)typeof(MainForm).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Enabled);
            }
            ApplicationCommandLines.CommandQueue.Clear();
        }

        [Fact]
        public void CommandSentThroughThePipeIsQueued()
        {
            ApplicationCommandLines.CommandQueue.Clear();
            // The process id in the pipe name keeps this server apart from a running program or
            // another test run.
            PipeServer.PipeName = "DraneRenTest" + Process.GetCurrentProcess().Id;
            // Before Start nothing is listening, so sending must report failure.
            Assert.False(PipeServer.SendToRunningInstance(new[] { "DraneRen.exe", "/importinvoices" }));

            PipeServer.Start();
            try
            {
                Assert.True(PipeServer.SendToRunningInstance(new[] { "DraneRen.exe", "/importinvoices", "/shutdown" }));
                var watch = Stopwatch.StartNew();
                // The server puts the command on the queue from its own thread, so the queue is
                // polled every 20 ms for up to five seconds.
                while (ApplicationCommandLines.CommandQueue.Count == 0 && watch.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(20);
                }
                // Single also fails when the wait ran out with nothing queued.
                var p = ApplicationCommandLines.CommandQueue.Single();
                Assert.True(p.ImportInvoices && p.Shutdown);
            }
            finally
            {
                // The pipe thread is stopped so it does not outlive this test.
                PipeServer.KillPipeThread();
                ApplicationCommandLines.CommandQueue.Clear();
            }
        }
    }
}
