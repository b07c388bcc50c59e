/*
 * A docked WinForms document window that starts one batch job from each button: importing members
 * together with a member-fault export, importing invoices, exporting invoice status for a picked
 * date, and reading an Excel file through InyettUpdateService. The member and invoice handlers
 * open a log session with StartLog, show a wait cursor and run the ApplicationController call
 * synchronously on the UI thread. They always end the log session and restore the cursor in
 * finally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DraneRen.Controllers;
using DraneRen.DataTypes;
using DraneRen.Features.Inyett;
using WeifenLuo.WinFormsUI.Docking;

namespace DraneRen.Dialogs
{
    public class FormApplication : DockContent
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private Timer timer1;
        private Button button3;
        private Label label4;
        private Label label2;
        private Button button1;
        private DateTimePicker invoiceStatusPicker;
        private Label label3;
        private Button button4;
        private CheckBox fullMemberCheckBox;
        private CheckBox fullImportInvoicesCheckBox;
        private TextBox inyetteFiletextBox;
        private Button button2;
        private Button pickFileButton;
        private Label label5;

        #region Metoder

        public FormApplication()
        {
            InitializeComponent();
        }

        #endregion

        #region Panel settings methods
        /// <summary>
        /// Treats Return like Tab. Suppressing the key press stops the focused control from also
        /// handling it. Focus then moves forward through tab-stop controls, including nested ones,
        /// and wraps around.
        /// </summary>
        private void GotoNextOnEnter( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Return )
            {
                e.SuppressKeyPress = true;
                SelectNextControl( sender as Control, true, true, true, true );
            }
        }

        #endregion

        #region Eventhandlers

        /// <summary>
        /// The finally block resets the cursor to the default even if code inside the try throws.
        /// </summary>
        private void FormApplication_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
      
        private void EnableGui()
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// DoEvents lets the form apply the wait cursor before the synchronous import blocks the
        /// message loop.
        /// </summary>
        private void DisableGui()
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
        }

        #endregion

        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                LogController.Instance.StartLog();

                ImportMembersJob job = new ImportMembersJob();
                job.CommandLineJob = false;
                job.Date = DateTime.Now;
                job.Settings = null;

                ExportMemberFaultsJob faultsJob = new ExportMemberFaultsJob();
                faultsJob.CommandLineJob = false;
                faultsJob.Date = DateTime.Now;

                // This runs after the jobs are built. If setup throws, the finally block still
                // calls EnableGui, which only sets the default cursor.
                DisableGui();

                ApplicationController applicationController = new ApplicationController();
                // The checkbox labelled for loading into the database decides whether the import
                // runs in full mode.
                applicationController.ImportMembers(job,faultsJob, fullMemberCheckBox.Checked);

            }
            catch (Exception ex)
            {
                // The failure is logged here, before EndLog runs in finally, so the message stays
                // inside the open log session.
                LogController.Instance.NewMessage("Misslyckades: " + ex.Message);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.EnableGui();
                LogController.Instance.EndLog();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                LogController.Instance.StartLog();

                ImportInvoiceJob job = new ImportInvoiceJob();
                job.CommandLineJob = false;
                job.Date = DateTime.Now;
                job.Settings = null;

                DisableGui();

                ApplicationController applicationController = new ApplicationController();
                // Same pattern as the member import, but with no fault-export job.
                applicationController.ImportInvoices( job, fullImportInvoicesCheckBox.Checked );

            }
            catch (Exception ex)
            {
                LogController.Instance.NewMessage("Misslyckades: " + ex.Message);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.EnableGui();
                LogController.Instance.EndLog();
            }
        }

        /// <summary>
        /// Unlike the import handlers, this handler does not open a log session or change the
        /// cursor.
        /// </summary>
        private void button4_Click_1( object sender, EventArgs e )
        {
            try
            {
                var controller = new ApplicationController();
                controller.ExportInvoiceStatus( invoiceStatusPicker.Value );
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Ett fel uppstod vid fakturastatusexport:" + ex.Message );
            }

        }

        private void read_in_inyette_Click ( object sender, EventArgs e )
        {
            var service = new InyettUpdateService();
            // The text box path is passed exactly as typed or picked, including when it is empty.
            service.ImportInyettFile( inyetteFiletextBox.Text );
        }

        private void pickFileButton_Click( object sender, EventArgs e )
        {
            // The using declaration disposes the dialog when the method returns.
            using var fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fileDialog.Title = "Välj en Excel-fil";
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;

            // Only OK updates the path. Cancelling keeps whatever path was there before.
            if( fileDialog.ShowDialog() == DialogResult.OK )
            {
                inyetteFiletextBox.Text = fileDialog.FileName;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                // components owns timer1, so disposing it also disposes the timer.
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// KeyPreview lets the form see key events before its controls do, and ShowHint Document
        /// makes the dock panel open this form as a document tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.timer1 = new Timer( this.components );
            this.button3 = new Button();
            this.label4 = new Label();
            this.label2 = new Label();
            this.button1 = new Button();
            this.invoiceStatusPicker = new DateTimePicker();
            this.label3 = new Label();
            this.button4 = new Button();
            this.fullMemberCheckBox = new CheckBox();
            this.fullImportInvoicesCheckBox = new CheckBox();
            this.inyetteFiletextBox = new TextBox();
            this.button2 = new Button();
            this.pickFileButton = new Button();
            this.label5 = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.BackgroundImageLayout = ImageLayout.None;
            this.panel1.Controls.Add( this.label1 );
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point( 0, 0 );
            this.panel1.Margin = new Padding( 1, 2, 1, 2 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size( 517, 24 );
            this.panel1.TabIndex = 57;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label1.Location = new Point( 6, 4 );
            this.label1.Margin = new Padding( 1, 0, 1, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new Size( 167, 13 );
            this.label1.TabIndex = 9;
            this.label1.Text = "Medlemsregister -> Figurator";
            // 
            // button3
            // 
            this.button3.Location = new Point( 10, 60 );
            this.button3.Margin = new Padding( 1, 2, 1, 2 );
            this.button3.Name = "button3";
            this.button3.Size = new Size( 76, 21 );
            this.button3.TabIndex = 4;
            this.button3.Text = "Läs in medlemmar";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler( this.button3_Click );
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font( "Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label4.Location = new Point( 10, 41 );
            this.label4.Margin = new Padding( 1, 0, 1, 0 );
            this.label4.Name = "label4";
            this.label4.Size = new Size( 90, 17 );
            this.label4.TabIndex = 65;
            this.label4.Text = "Medlemmar";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font( "Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label2.Location = new Point( 10, 100 );
            this.label2.Margin = new Padding( 1, 0, 1, 0 );
            this.label2.Name = "label2";
            this.label2.Size = new Size( 114, 17 );
            this.label2.TabIndex = 67;
            this.label2.Text = "Orderunderlag";
            // 
            // button1
            // 
            this.button1.Location = new Point( 10, 119 );
            this.button1.Margin = new Padding( 1, 2, 1, 2 );
            this.button1.Name = "button1";
            this.button1.Size = new Size( 80, 20 );
            this.button1.TabIndex = 66;
            this.button1.Text = "Skapa orderunderlag";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler( this.button1_Click );
            // 
            // invoiceStatusPicker
            // 
            this.invoiceStatusPicker.Location = new Point( 11, 187 );
            this.invoiceStatusPicker.Margin = new Padding( 1, 2, 1, 2 );
            this.invoiceStatusPicker.Name = "invoiceStatusPicker";
            this.invoiceStatusPicker.Size = new Size( 163, 20 );
            this.invoiceStatusPicker.TabIndex = 75;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font( "Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label3.Location = new Point( 10, 168 );
            this.label3.Margin = new Padding( 1, 0, 1, 0 );
            this.label3.Name = "label3";
            this.label3.Size = new Size( 107, 17 );
            this.label3.TabIndex = 74;
            this.label3.Text = "Fakturastatus";
            // 
            // button4
            // 
            this.button4.Location = new Point( 10, 211 );
            this.button4.Margin = new Padding( 1, 2, 1, 2 );
            this.button4.Name = "button4";
            this.button4.Size = new Size( 80, 21 );
            this.button4.TabIndex = 73;
            this.button4.Text = "Skicka fakturastatus";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler( this.button4_Click_1 );
            // 
            // fullMemberCheckBox
            // 
            this.fullMemberCheckBox.AutoSize = true;
            this.fullMemberCheckBox.Location = new Point( 136, 56 );
            this.fullMemberCheckBox.Margin = new Padding( 1, 2, 1, 2 );
            this.fullMemberCheckBox.Name = "fullMemberCheckBox";
            this.fullMemberCheckBox.Size = new Size( 121, 17 );
            this.fullMemberCheckBox.TabIndex = 82;
            this.fullMemberCheckBox.Text = "Inläsning till databas";
            this.fullMemberCheckBox.UseVisualStyleBackColor = true;
            // 
            // fullImportInvoicesCheckBox
            // 
            this.fullImportInvoicesCheckBox.AutoSize = true;
            this.fullImportInvoicesCheckBox.Location = new Point( 136, 111 );
            this.fullImportInvoicesCheckBox.Margin = new Padding( 1, 2, 1, 2 );
            this.fullImportInvoicesCheckBox.Name = "fullImportInvoicesCheckBox";
            this.fullImportInvoicesCheckBox.Size = new Size( 121, 17 );
            this.fullImportInvoicesCheckBox.TabIndex = 83;
            this.fullImportInvoicesCheckBox.Text = "Inläsning till databas";
            this.fullImportInvoicesCheckBox.UseVisualStyleBackColor = true;
            // 
            // inyetteFiletextBox
            // 
            this.inyetteFiletextBox.Location = new Point( 11, 277 );
            this.inyetteFiletextBox.Name = "inyetteFiletextBox";
            this.inyetteFiletextBox.Size = new Size( 266, 20 );
            this.inyetteFiletextBox.TabIndex = 84;
            // 
            // button2
            // 
            this.button2.Location = new Point( 364, 277 );
            this.button2.Name = "button2";
            this.button2.Size = new Size( 75, 23 );
            this.button2.TabIndex = 85;
            this.button2.Text = "Läs in";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler( this.read_in_inyette_Click );
            // 
            // pickFileButton
            // 
            this.pickFileButton.Location = new Point( 283, 277 );
            this.pickFileButton.Name = "pickFileButton";
            this.pickFileButton.Size = new Size( 75, 23 );
            this.pickFileButton.TabIndex = 86;
            this.pickFileButton.Text = "Välj fil";
            this.pickFileButton.UseVisualStyleBackColor = true;
            this.pickFileButton.Click += new EventHandler( this.pickFileButton_Click );
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font( "Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label5.Location = new Point( 10, 254 );
            this.label5.Margin = new Padding( 1, 0, 1, 0 );
            this.label5.Name = "label5";
            this.label5.Size = new Size( 118, 17 );
            this.label5.TabIndex = 87;
            this.label5.Text = "Inyett inläsning";
            // 
            // FormApplication
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size( 517, 387 );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.pickFileButton );
            this.Controls.Add( this.button2 );
            this.Controls.Add( this.inyetteFiletextBox );
            this.Controls.Add( this.fullImportInvoicesCheckBox );
            this.Controls.Add( this.fullMemberCheckBox );
            this.Controls.Add( this.invoiceStatusPicker );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.button4 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.button1 );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.button3 );
            this.Controls.Add( this.panel1 );
            this.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new Padding( 1, 2, 1, 2 );
            this.Name = "FormApplication";
            this.ShowHint = DockState.Document;
            this.ShowIcon = false;
            this.Text = "Huvudfönster";
            this.Load += new EventHandler( this.FormApplication_Load );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
