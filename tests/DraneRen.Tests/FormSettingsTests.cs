/*
 * Holds two tests: the settings dialog's OK and Cancel, and GenericSortableList's sort
 * notification. The dialog test runs on its own STA thread because Windows Forms dialogs need one.
 * RunSettingsMenu hooks Application.Idle so it can act once the dialog is visible: it changes the
 * FTP hostname in the shared settings and clicks a button. It then starts the main window's
 * private menu handler. Assertion failures on that thread are stored and reported by the test
 * thread after Join.
 */
using BELNOLIO.Helpers;
using DraneRen.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>
    /// Drives the main window's Arkiv › Inställningar handler (needs a display: run under xvfb-run).
    /// </summary>
    public class FormSettingsTests
    {
        private static void RunSettingsMenu(string hostname, string button)
        {
            // The handler is declared first so the lambda can unsubscribe itself.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<FormSettings>().FirstOrDefault();
                // Idle also fires before the dialog is shown, so those calls do nothing.
                if (dialog == null || !dialog.Visible)
                {
                    return;
                }
                // The handler unsubscribes before acting, so it runs only once even though Idle
                // keeps firing while the dialog closes.
                Application.Idle -= idle;
                // The hostname is changed in Globals directly rather than through the dialog's
                // fields. Whether OK keeps it or Cancel discards it is what the test checks.
                Globals.Instance.Settings.FtpPutSettings.Hostname = hostname;
                ((Button)dialog.Controls.Find(button, true).Single()).PerformClick();
            };
            Application.Idle += idle;
            // The assertions read the results as soon as this call returns, so the dialog has
            // closed by then.
            typeof(MainForm).GetMethod("settingsToolStripMenuItem1_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(MainForm.Instance, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void OkSavesTheSettingsFileAndCancelReloadsIt()
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // A folder of the test's own, so the program's settings file is left alone.
                    Properties.Settings.Default["DataPath"] = Path.Combine(Path.GetTempPath(), "DraneRen.FormSettingsTests");
                    // The file is deleted so the contents checked below can only come from this
                    // OK.
                    string file = Path.Combine(Globals.Instance.GetCommonDataDir(), Defs.SettingsFilename);
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    // Loads Globals.Instance.Settings from the test folder before the dialog
                    // opens.
                    Globals.Instance.Load();

                    RunSettingsMenu("ftp.saved.test", "buttonOK");
                    Assert.Contains("<Hostname>ftp.saved.test</Hostname>", File.ReadAllText(file));

                    RunSettingsMenu("ftp.cancelled.test", "buttonCancel");
                    // After Cancel the hostname is back to the value OK saved.
                    Assert.Equal("ftp.saved.test", Globals.Instance.Settings.FtpPutSettings.Hostname);
                }
                catch (Exception ex)
                {
                    // Exceptions on this thread would not reach xUnit, so the test thread reports
                    // the stored one.
                    failure = ex;
                }
                finally
                {
                    // Reload drops the DataPath change so it is not kept for later tests.
                    Properties.Settings.Default.Reload();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The 60-second limit ends the test if the dialog never closes, for example when it is
            // never found.
            Assert.True(thread.Join(60000), "the settings dialog did not close");
            Assert.True(failure == null, failure?.ToString());
        }

        [Fact]
        public void SortableListTellsTheGridItsNewOrderAndSort()
        {
            // The list is used through IBindingList, the interface a bound grid calls.
            IBindingList list = new GenericSortableList<string> { "a", "bb" };
            var changes = new List<ListChangedType>();
            list.ListChanged += (o, e) => changes.Add(e.ListChangedType);
            // Sorting is done by string length, so "bb" must come before "a" when descending.
            var length = TypeDescriptor.GetProperties(typeof(string))["Length"];

            list.ApplySort(length, ListSortDirection.Descending);

            Assert.Equal(new[] { "bb", "a" }, list.Cast<string>());
            // The sort is reported as a single Reset, not as one event per moved item.
            Assert.Equal(ListChangedType.Reset, Assert.Single(changes));
            Assert.Equal(new object[] { true, length, ListSortDirection.Descending }, new object[] { list.IsSorted, list.SortProperty, list.SortDirection });
        }
    }
}
