/*
 * Hosts the main window of a command-driven sync tool. On load it reads settings, docks the
 * application and log forms, authenticates against the integration API, stores the token in a
 * shared context, and then checks the company connection on a background worker. Commands come
 * from the start arguments and from the ApplicationCommandLines queue. Each new command enables a
 * 200 ms timer, and each tick that finds the form idle and the queue non-empty dequeues one
 * command and runs its member import, invoice import, invoice cancel and invoice stats jobs in
 * that order. The running flag, shared by the tick and Updatecount, stops a tick from starting
 * while a job runs. A command carrying the shutdown flag makes the form exit once the queue is
 * empty, and log controller events drive the status strip.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models;
using DraneRen.Controllers;
using DraneRen.DataTypes;
using DraneRen.Dialogs;
using DraneRen.Helpers;
using DraneRen.Models;
using DraneRen.Utils;
using DraneRen.Utils.Pipes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DraneRen
{
    public class MainForm : Form
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the property is first read.
        /// </summary>
        static private MainForm instance = null;

        /// <summary>
        /// Creates the form on first read and returns that same object afterwards; a form built
        /// through the public constructor is a separate object that this property does not return.
        /// </summary>
        static public MainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainForm();
                }

                return instance;
            }
        }

        /// <summary>
        /// Worker whose handlers nonsense_DoWork and nonsense_ProgressChanged below send a progress
        /// tick to the log controller every 15 seconds.
        /// </summary>
        private BackgroundWorker nonsense;

        /// <summary>
        /// Worker for the company-name check; GetCompanyName replaces it with a new instance on
        /// each call.
        /// </summary>
        public BackgroundWorker otherthread;
        /// <summary>
        /// Set when the company check completes; it is read and written only through the
        /// synchronized SetFinished and IsFinished, so another thread sees a consistent value.
        /// </summary>
        private bool finished = false;

        /// <summary>
        /// Sticky flag: once any dequeued command asks for shutdown it stays true, and the next
        /// point where a tick sees an empty queue closes the app.
        /// </summary>
        private bool shutdownonemptyqueue = false;

        /// <summary>
        /// True while timer1_Tick is handling a command; Updatecount reads it so the timer is not
        /// enabled during a job.
        /// </summary>
        private bool running = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem arkivToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem avslutaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayLogWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem omToolStripMenuItem1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripMenuItem redigeraToolStripMenuItem;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;

        public MainForm()
        {
            InitializeComponent();
        }

        private void OnRegistrationOK()
        {
            timer1.Enabled = false;
            FormStorage.AppForm.Enabled = true;
        }

        /// <summary>
        /// Invoke runs Updatecount on the form's thread and blocks the caller until it returns, so
        /// the timer is switched from the UI thread whatever thread raised onNewCommand.
        /// </summary>
        private void OnNewCommand()
        {
            MethodInvoker method = new MethodInvoker(Updatecount);

            this.Invoke(method);
        }

        /// <summary>
        /// The timer is started only when no job is running. A running tick starts it again after
        /// its job when the queue still holds commands.
        /// </summary>
        public void Updatecount()
        {
            // Boxed comparison, equivalent to !running.
            if(object.Equals(running, false))
            {
                LogController.Instance.AddEventDebug("Got new action", ApplicationCommandLines.CommandQueue.Count.ToString() );
                this.timer1.Enabled = true; 
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The title is built from the assembly title and version, replacing the designer's
            // fixed caption.
            Text = string.Format("{0} - {1}", AssemblyInfo.Title, AssemblyInfo.Version);

            LogController.Instance.ProgressStatusEvent("Laddar dll-filer");

            LogController.Instance.ProgressStatusEvent("Laddar inställningar");
            // Settings must be loaded before the forms are shown and before the connection
            // settings below are read.
            Globals.Instance.Load();

            // Layout is suspended while both dock contents are added, so the form lays out once at
            // ResumeLayout.
            SuspendLayout();

            ShowLogForm();
            ShowApplicationForm();

            ResumeLayout();

            // Subscribed before the start parameters are queued, so a notification raised while
            // they are added already reaches this form.
            ApplicationCommandLines.onNewCommand += OnNewCommand;
            EnqueueStartParameters();


            FormStorage.AppForm.Enabled = true;
            // From here the log controller's events drive the status strip text, the progress bar,
            // and log messages for profile and company changes.
            LogController.Instance.OnProgressStatus += ProgressStatus;
            LogController.Instance.OnProgressEventStep += Instance_OnProgressEventStep;
            LogController.Instance.OnProgressEventBegin += Instance_OnProgressEventBegin;
            LogController.Instance.OnProgressEventClose += Instance_OnProgressEventClose;
            LogController.Instance.OnProfileChanged += Instance_OnProfileChanged;
            LogController.Instance.OnVismaCompanyChanged += Instance_OnVismaCompanyChanged;


            // DPIntegrationAPI
            CustomContext.Set("BaseUrl", Globals.Instance.GetVBConnectionSettings().FiguratorHostUrl);

            // Task.Run moves the async call to the thread pool, so its continuations do not need
            // the UI thread that GetResult blocks; Load waits here until authentication returns,
            // and an exception from it is rethrown out of Load.
            AuthenticationResponse auth = null;
            IAuthenticationProvider authenticationProvider = ServiceLocator.GetService<IAuthenticationProvider>();

            Task.Run(async () =>
            {
                auth = await authenticationProvider.AuthenticateAsync(
                             new AuthenticationRequest
                             {
                                 UserName = Globals.Instance.GetVBConnectionSettings().IntegrationUsername,
                                 Password = Globals.Instance.GetVBConnectionSettings().IntegrationPassword,
                                 CompanyId = Globals.Instance.GetVBConnectionSettings().CompanyId
                             });
            }).GetAwaiter().GetResult();


            // The shared context takes the user name and password from settings, but the token and
            // company id from the authentication response.
            CustomContext.Set("Username", Globals.Instance.GetVBConnectionSettings().IntegrationUsername);
            CustomContext.Set("Password", Globals.Instance.GetVBConnectionSettings().IntegrationPassword);
            CustomContext.Set("AuthorizationToken", auth.Token);
            CustomContext.Set("CompanyId", auth.CompanyId);

            LogController.Instance.ProgressStatusEvent("Försöker ansluta till Visma Business ...");
            // Starts the company check in the background; Load does not wait for it, and its
            // result later sets the status icon and company label.
            GetCompanyName();
            // Runs one tick now, so a command queued from the start arguments can start during
            // Load rather than waiting for the timer.
            timer1_Tick(sender, e);
        }


        private void GetCompanyName()
        {
            // Created on the UI thread, so RunWorkerCompleted is raised back on it and may touch
            // status strip items.
            otherthread = new BackgroundWorker();
            otherthread.DoWork += new DoWorkEventHandler(GetVismaCompany_DoWork);
            otherthread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(otherthread_RunWorkerCompleted);
            otherthread.WorkerReportsProgress = true;
            otherthread.RunWorkerAsync();
        }

        /// <summary>
        /// Result passed from the DoWork handler to RunWorkerCompleted; the defaults mean a failed
        /// check with company name "N/A" and no error text.
        /// </summary>
        private class DataResult
        {
            public Boolean Success { get; set; }
            public string CompanyName { get; set; }
            public string Error { get; set; }

            public DataResult()
            {
                Success = false;
                Error = string.Empty;
                CompanyName = "N/A";
            }
        }
        private void otherthread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Marked finished before the result is read, so IsFinished is true even if reading the
            // result throws.
            SetFinished();

            // The result holds a DataResult only when Connect succeeded in the DoWork handler,
            // whose inner try covers just the name lookup.
            DataResult result = (DataResult)e.Result;
            // Failure shows a red icon and logs the error text after the failure message; success
            // shows a green icon, puts the company name in its label and clears the status text.
            if (!result.Success)
            {
                LogController.Instance.ProgressStatusEvent("Anslutning misslyckades" + result.Error);
                toolStripStatusLabel2.Image = new Bitmap(DraneRen.Properties.Resources.circle_red_16);
                LogController.Instance.ProgressStatusEvent("<Inte ansluten>");
            }
            else
            {
                toolStripStatusLabel2.Image = new Bitmap(DraneRen.Properties.Resources.circle_green_16);
                toolStripStatusLabel4.Text = result.CompanyName;
                LogController.Instance.ProgressStatusEvent("");
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so SetFinished and IsFinished never run at the same
        /// time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void SetFinished()
        {
            finished = true;
        }
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool IsFinished()
        {
            return finished;
        }

        /// <summary>
        /// Runs on a worker thread. Connect failures leave this method and surface through the
        /// worker, while a failing name lookup is caught into a DataResult; the finally disconnects
        /// in both cases before the using block disposes the model.
        /// </summary>
        private void GetVismaCompany_DoWork(object sender, DoWorkEventArgs e)
        {
            using (VBSModel model = new VBSModel())
            {
                try
                {
                    model.Connect(Globals.Instance.GetVBConnectionSettings());

                    DataResult data = new DataResult();

                    try
                    {
                        data.CompanyName = model.GetCompanyName();
                        data.Success = true;
                    }
                    catch (Exception ex)
                    {
                        data.Success = false;
                        data.Error = ex.Message;
                    }

                    e.Result = data;
                }
                finally
                {
                    model.Disconnect();
                }
            }
        }

        /// <summary>
        /// Forwards each progress report of the nonsense worker to the log controller.
        /// </summary>
        private void nonsense_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            LogController.Instance.ProgressNonsense();
        }

        private void nonsense_DoWork(object sender, DoWorkEventArgs e)
        {
            // 100 rounds of 15000 ms each, so the loop reports progress values 0 to 99 over about
            // 1500 seconds, 25 minutes.
            for (int i = 0; i < 100; i++)
            {
                System.Threading.Thread.Sleep(15000);
                (sender as BackgroundWorker).ReportProgress(i);
            }
        }


        /// <summary>
        /// Logs the new value passed with the company-change event.
        /// </summary>
        void Instance_OnVismaCompanyChanged(string newpath)
        {
            LogController.Instance.NewMessage("Använder nu företag: " + newpath);
        }

        void Instance_OnProfileChanged(string newname)
        {
            LogController.Instance.NewMessage("Använder nu profil: " + newname);
        }

        void Instance_OnProgressEventClose()
        {
            toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Resets the bar to a range of 0 to count; with count 4, four step events fill it.
        /// </summary>
        void Instance_OnProgressEventBegin(int count)
        {
            this.toolStripProgressBar1.Visible = true;
            this.toolStripProgressBar1.Minimum = 0;
            this.toolStripProgressBar1.Maximum = count;
            this.toolStripProgressBar1.Value = 0;
        }

        void Instance_OnProgressEventStep(int count)
        {
            // Advances by one per event whatever count the event carries, so the range set at
            // Begin must match the number of steps.
            toolStripProgressBar1.Increment(1);
        }

        public void ProgressStatus(string status)
        {
            toolStripStatusLabel1.Text = status;
        }

        /// <summary>
        /// Only arguments past the program path are parsed. A parse error is logged, and the app
        /// starts with an empty queue.
        /// </summary>
        static private void EnqueueStartParameters()
        {
            try
            {
                // Element 0 is the program path, so a length of 1 means no arguments; the full
                // array, path included, goes to Parse.
                string[] args = Environment.GetCommandLineArgs();

                if (args.Length > 1)
                {
                    ApplicationCommandLines.Add(ApplicationCommandLines.Parse(args));
                }
            }
            catch (Exception ex)
            {
                LogController.Instance.ItemError("Felaktiga parametrar: " + ex.Message);
            }
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Edits happen in a modal dialog; OK saves the settings, and any other result reloads them
        /// from storage, replacing the in-memory values.
        /// </summary>
        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                using (Form f = new FormSettings())
                {
                    if (System.Windows.Forms.DialogResult.OK == f.ShowDialog())
                    {
                        Globals.Instance.Save();
                    }
                    else
                    {
                        Globals.Instance.Load();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog, the save or the load are shown to the user instead of
                // leaving the handler.
                MessageBox.Show(ex.Message);
            }
        }

        private void avslutaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so a caller that showed this form modally gets OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void displayLogWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowLogForm();
        }




        /// <summary>
        /// The form comes from FormStorage, so showing it again reuses the same object; the dock
        /// panel suspends layout while it is added.
        /// </summary>
        private void ShowApplicationForm()
        {
            FormApplication f = FormStorage.AppForm;

            dockPanel.SuspendLayout(true);
            f.Show(dockPanel);
            dockPanel.ResumeLayout(true, true);
        }

        private void ShowLogForm()
        {
            FormLogMessages f = FormStorage.LogForm;

            dockPanel.SuspendLayout(true);
            f.Show(dockPanel);
            dockPanel.ResumeLayout(true, true);
        }

        private void omToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (Form f = new AboutBox())
            {
                f.ShowDialog();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each cleanup step has its own try, so a failure disposing the forms does not stop
            // the pipe thread from being killed.
            try
            {
                FormStorage.DisposeForms();
            }
            catch { }

            try
            {
                PipeServer.KillPipeThread();
            }
            catch (Exception ex)
            {
                LogController.log.Debug(string.Format("MainForm_Closed"), ex);
            }

            // Detaches ProgressStatus so the log controller no longer calls into the closed form.
            LogController.Instance.OnProgressStatus -= ProgressStatus;
        }

        /// <summary>
        /// Runs one queued command per tick on the UI thread. The running flag stops a re-entrant
        /// tick, since a job can pump messages, and the timer is switched off while a job runs. It
        /// is switched back on by Updatecount when a new command arrives, or after the job when a
        /// command is still queued.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (object.Equals(running, true))
                {
                    return;
                }

                running = true;

                try
                {
                    // Disabled for the whole job so no further ticks queue up; it is turned back
                    // on at the end only when commands remain.
                    this.timer1.Enabled = false;

                    if (ApplicationCommandLines.CommandQueue.Count == 0)
                    {
                        if (shutdownonemptyqueue)
                        {
                            // Environment.Exit ends the process here, so nothing after it in this
                            // tick runs.
                            Close();
                            Application.Exit();
                            // Under Mono the message loop does not end on Exit; end the process.
                            Environment.Exit(0);
                        }
                        return;
                    }

                    // One command is taken per tick; the rest wait for later ticks.
                    ApplicationCommandLines p = ApplicationCommandLines.CommandQueue.Dequeue();

                    // DisableGui applies only to this command, because the finally block clears it
                    // after every tick.
                    if (p.DisableGui)
                    {
                        ApplicationController.DisableGui = true;
                    }

                    // Import mode is overwritten by every command, so it reflects the one being
                    // run.
                    Globals.Instance.ImportMode = p.ImportMode;

                    if (p.Shutdown)
                    {
                        shutdownonemptyqueue = true;
                    }


                    // An empty path falls back to the company path from settings; a null path is
                    // not replaced.
                    if (p.VismaPath == string.Empty)
                    {
                        p.VismaPath = Globals.Instance.Settings.CompanyPath;
                    }

                    // One command may set several job flags. They run in this fixed order, each in
                    // its own try, so a failure is logged and the next job still runs, with EndLog
                    // closing the log that StartLog opened.
                    if (p.ImportMembers)
                    {
                        try
                        {
                            LogController.Instance.StartLog();
                            ImportMembersJob job = new ImportMembersJob();

                            job.CommandLineJob = true;
                            job.Date = DateTime.Now;
                            // Member import runs with no job settings; the faults job is passed
                            // alongside it to the controller.
                            job.Settings = null;

                            ExportMemberFaultsJob faultsJob = new ExportMemberFaultsJob();

                            faultsJob.CommandLineJob = true;
                            faultsJob.Date = DateTime.Now;

                            ApplicationController appcontroller = new ApplicationController();
                            appcontroller.ImportMembers(job, faultsJob, true);
                        }
                        catch (Exception ex)
                        {
                            LogController.Instance.NewMessage("Misslyckades: " + ex.Message);
                        }
                        finally
                        {
                            LogController.Instance.EndLog();
                        }
                    }

                    if (p.ImportInvoices)
                    {
                        try
                        {
                            LogController.Instance.StartLog();
                            ImportInvoiceJob job = new ImportInvoiceJob();

                            job.CommandLineJob = true;
                            job.Date = DateTime.Now;

                            ApplicationController appcontroller = new ApplicationController();
                            appcontroller.ImportInvoices(job, true);
                        }
                        catch (Exception ex)
                        {
                            LogController.Instance.NewMessage("Misslyckades: " + ex.Message);
                        }
                        finally
                        {
                            LogController.Instance.EndLog();
                        }
                    }

                    if (p.CancelInvoices)
                    {
                        try
                        {
                            ApplicationController appcontroller = new ApplicationController();
                            LogController.Instance.StartLog();
                            DateTime p_cancels_until_date = DateTime.Now;
                            // The cutoff is now plus a configured number of days, truncated to
                            // midnight: with an adjustment of -3, a run at 14:30 on day D passes
                            // midnight at the start of day D-3 to CancelInvoices.
                            p_cancels_until_date = p_cancels_until_date.AddDays(DraneRen.Properties.Settings.Default.CancelInvoiceDateAdjustment);
                            appcontroller.CancelInvoices(p_cancels_until_date.Date);
                        }
                        catch (Exception ex)
                        {
                            LogController.Instance.NewMessage("Misslyckades: " + ex.Message);
                        }
                        finally
                        {
                            LogController.Instance.EndLog();
                        }
                    }

                    if (p.SendInvoiceStats)
                    {
                        try
                        {
                            LogController.Instance.StartLog();
                            ApplicationController appcontroller = new ApplicationController();
                            DateTime p_invoice_stats_date = DateTime.Now;
                            // Same rule as the cancel cutoff: now is shifted by the configured
                            // days, then .Date drops the time of day.
                            p_invoice_stats_date = p_invoice_stats_date.AddDays(DraneRen.Properties.Settings.Default.SendInvoiceStatsDateAdjustment);
                            appcontroller.ExportInvoiceStatus(p_invoice_stats_date.Date);
                        }
                        catch (Exception ex)
                        {
                            LogController.Instance.NewMessage("Misslyckades: " + ex.Message);
                        }
                        finally
                        {
                            LogController.Instance.EndLog();
                        }
                    }

                    // After the jobs, an empty queue either exits (shutdown flag) or leaves the
                    // timer off until Updatecount enables it; otherwise the timer restarts and the
                    // next command runs one interval later, 200 ms by default.
                    if (ApplicationCommandLines.CommandQueue.Count == 0)
                    {
                        if (shutdownonemptyqueue)
                        {
                            Close();
                            Application.Exit();
                            // Under Mono the message loop does not end on Exit; end the process.
                            Environment.Exit(0);
                        }
                        return;
                    }
                    this.timer1.Enabled = true;
                }
                catch (Exception ex)
                {
                    LogController.Instance.ItemError("Ett fel uppstod: " + ex.Message);
                }
                finally
                {

                    // Runs on every path out of the inner try, including the early returns, so a
                    // stale running flag does not block later ticks.
                    ApplicationController.DisableGui = false;
                    running = false;
                }
            }
            catch (Exception ex)
            {
                // Last-resort catch, logged at debug level, so exceptions from the tick are logged
                // instead of reaching the message loop.
                LogController.log.Debug($"Timer1_Tick()", ex);
            }




        }

        /// <summary>
        /// Restarts the timer with a 1000 ms interval, which also applies to all later ticks in
        /// place of the designer's 200 ms; DoEvents then processes pending messages right away.
        /// </summary>
        private void estToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            timer1.Interval = 1000;
            this.timer1.Enabled = true;
            System.Windows.Forms.Application.DoEvents();
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (Form f = new HelpCommandLines())
            {
                f.ShowDialog();
            }
        }

        private void dockPanel_ActiveContentChanged(object sender, EventArgs e)
        {

        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components holds timer1, so disposing the form also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The status strip holds the progress bar, the status text label, a
        /// spring label that pushes the company label and connection icon to the right, and the
        /// icon, which starts yellow until the company check sets red or green. The timer interval
        /// is 200 ms, and Load, FormClosed and the menu clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.arkivToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.avslutaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.redigeraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayLogWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.omToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arkivToolStripMenuItem1,
            this.redigeraToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1984, 48);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // arkivToolStripMenuItem1
            // 
            this.arkivToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem1,
            this.toolStripMenuItem3,
            this.avslutaToolStripMenuItem1});
            this.arkivToolStripMenuItem1.Name = "arkivToolStripMenuItem1";
            this.arkivToolStripMenuItem1.Size = new System.Drawing.Size(87, 40);
            this.arkivToolStripMenuItem1.Text = "&Arkiv";
            // 
            // settingsToolStripMenuItem1
            // 
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            this.settingsToolStripMenuItem1.Size = new System.Drawing.Size(277, 44);
            this.settingsToolStripMenuItem1.Text = "&Inställningar";
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.settingsToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(274, 6);
            // 
            // avslutaToolStripMenuItem1
            // 
            this.avslutaToolStripMenuItem1.Name = "avslutaToolStripMenuItem1";
            this.avslutaToolStripMenuItem1.Size = new System.Drawing.Size(277, 44);
            this.avslutaToolStripMenuItem1.Text = "&Avsluta";
            this.avslutaToolStripMenuItem1.Click += new System.EventHandler(this.avslutaToolStripMenuItem1_Click);
            // 
            // redigeraToolStripMenuItem
            // 
            this.redigeraToolStripMenuItem.Name = "redigeraToolStripMenuItem";
            this.redigeraToolStripMenuItem.Size = new System.Drawing.Size(127, 40);
            this.redigeraToolStripMenuItem.Text = "Redigera";
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayLogWindowToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(113, 40);
            this.windowToolStripMenuItem.Text = "Fönster";
            // 
            // displayLogWindowToolStripMenuItem
            // 
            this.displayLogWindowToolStripMenuItem.Name = "displayLogWindowToolStripMenuItem";
            this.displayLogWindowToolStripMenuItem.Size = new System.Drawing.Size(275, 44);
            this.displayLogWindowToolStripMenuItem.Text = "Loggfönster";
            this.displayLogWindowToolStripMenuItem.Click += new System.EventHandler(this.displayLogWindowToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.omToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(89, 40);
            this.helpToolStripMenuItem.Text = "Hj&älp";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(202, 44);
            this.helpToolStripMenuItem1.Text = "Hj&älp";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(199, 6);
            // 
            // omToolStripMenuItem1
            // 
            this.omToolStripMenuItem1.Name = "omToolStripMenuItem1";
            this.omToolStripMenuItem1.Size = new System.Drawing.Size(202, 44);
            this.omToolStripMenuItem1.Text = "&Om";
            this.omToolStripMenuItem1.Click += new System.EventHandler(this.omToolStripMenuItem1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 1368);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 28, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1984, 42);
            this.statusStrip1.TabIndex = 48;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(600, 30);
            this.toolStripProgressBar1.Step = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 32);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(1149, 32);
            this.toolStripStatusLabel3.Spring = true;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(185, 32);
            this.toolStripStatusLabel4.Text = "<Inte ansluten>";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabel2.Image = DraneRen.Properties.Resources.circle_yellow_16;
            this.toolStripStatusLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(16, 32);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            // 
            // dockPanel
            // 
            this.dockPanel.AllowEndUserNestedDocking = false;
            this.dockPanel.BackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dockPanel.DockBottomPortion = 100D;
            this.dockPanel.DockLeftPortion = 200D;
            this.dockPanel.DockRightPortion = 200D;
            this.dockPanel.DockTopPortion = 150D;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.dockPanel.Location = new System.Drawing.Point(0, 48);
            this.dockPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(1984, 1320);
            this.dockPanel.TabIndex = 49;
            this.dockPanel.Theme = new DockPanelTheme.PlainTheme();
            this.dockPanel.ActiveContentChanged += new System.EventHandler(this.dockPanel_ActiveContentChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1984, 1410);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "MainForm";
            this.Text = "FFBSSync2";
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
