/*
 * Shows five tabs, each holding a PropertyGrid. On Load the grids are bound to
 * Globals.Instance.Settings and four of its setting objects, so edits change those objects in
 * place. OK and Cancel only set the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneRen.Dialogs
{
    /// <summary>
    /// Edits Globals.Instance.Settings directly. The caller saves on OK and reads the file again
    /// on Cancel.
    /// </summary>
    public class FormSettings : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabGeneral;
        private TabPage tabFigurator;
        private TabPage tabFtpPut;
        private TabPage tabFtpGet;
        private TabPage tabSql;
        private PropertyGrid gridGeneral;
        private PropertyGrid gridFigurator;
        private PropertyGrid gridFtpPut;
        private PropertyGrid gridFtpGet;
        private PropertyGrid gridSql;
        private Panel panel1;
        private Button buttonOK;
        private Button buttonCancel;

        public FormSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binding happens in Load, so the grids see whatever Settings object Globals holds when
        /// the form is first shown, not when it is constructed.
        /// </summary>
        private void FormSettings_Load(object sender, EventArgs e)
        {
            var settings = Globals.Instance.Settings;
            gridGeneral.SelectedObject = settings;
            gridFigurator.SelectedObject = settings.VbsConnectionSettings;
            gridFtpPut.SelectedObject = settings.FtpPutSettings;
            gridFtpGet.SelectedObject = settings.FtpGetSettings;
            gridSql.SelectedObject = settings.SqlSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page name is "tab" plus the grid name, so "General" gives "tabGeneral".
        /// </summary>
        private static PropertyGrid CreateGrid(TabPage page, string name, string text)
        {
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.Name = name;
            grid.ToolbarVisible = false;
            page.Controls.Add(grid);
            page.Name = "tab" + name;
            page.Text = text;
            page.UseVisualStyleBackColor = true;
            return grid;
        }

        /// <summary>
        /// tabControl1 is added before the bottom-docked panel1, so WinForms docks the panel first
        /// and the tab control fills only the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabGeneral = new TabPage();
            this.tabFigurator = new TabPage();
            this.tabFtpPut = new TabPage();
            this.tabFtpGet = new TabPage();
            this.tabSql = new TabPage();
            this.panel1 = new Panel();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.tabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabFigurator);
            this.tabControl1.Controls.Add(this.tabFtpPut);
            this.tabControl1.Controls.Add(this.tabFtpGet);
            this.tabControl1.Controls.Add(this.tabSql);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabIndex = 0;
            this.gridGeneral = CreateGrid(this.tabGeneral, "General", "Allmänt");
            this.gridFigurator = CreateGrid(this.tabFigurator, "Figurator", "Figurator");
            this.gridFtpPut = CreateGrid(this.tabFtpPut, "FtpPut", "FTP skicka");
            this.gridFtpGet = CreateGrid(this.tabFtpGet, "FtpGet", "FTP hämta");
            this.gridSql = CreateGrid(this.tabSql, "Sql", "SQL");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(484, 40);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(316, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(397, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Avbryt";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 461);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Inställningar";
            this.Load += new EventHandler(this.FormSettings_Load);
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
