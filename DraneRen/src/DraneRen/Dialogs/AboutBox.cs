/*
 * Builds a fixed-size dialog whose labels and read-only description box are filled from
 * AssemblyInfo once the controls exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DraneRen.Helpers;

namespace DraneRen.Dialogs
{
    /// <summary>
    /// The About box: shows the program's assembly information.
    /// </summary>
    public class AboutBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelCompanyName;
        private TextBox textBoxDescription;
        private Button okButton;

        public AboutBox()
        {
            // This must run first: the label and text box fields are null until
            // InitializeComponent creates them.
            InitializeComponent();
            this.Text = String.Format("Om {0}", AssemblyInfo.Title);
            this.labelProductName.Text = AssemblyInfo.Product;
            this.labelVersion.Text = String.Format("Version {0}", AssemblyInfo.Version);
            this.labelCopyright.Text = AssemblyInfo.Copyright;
            this.labelCompanyName.Text = AssemblyInfo.Company;
            this.textBoxDescription.Text = AssemblyInfo.Description;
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
        /// Gives the four labels the same layout. MaximumSize has height 17 and width 0, so it caps
        /// only the height and keeps each label to one line.
        /// </summary>
        private static Label CreateLabel(string name, int tabIndex)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Margin = new Padding(6, 0, 3, 0);
            label.MaximumSize = new Size(0, 17);
            label.Name = name;
            label.Size = new Size(271, 17);
            label.TabIndex = tabIndex;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        /// <summary>
        /// The six rows take 10, 10, 10, 10, 50 and 10 percent, so the description gets half the
        /// height. The OK button carries DialogResult.Cancel and is also the AcceptButton, so
        /// either Enter or a click closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.labelProductName = CreateLabel("labelProductName", 19);
            this.labelVersion = CreateLabel("labelVersion", 0);
            this.labelCopyright = CreateLabel("labelCopyright", 21);
            this.labelCompanyName = CreateLabel("labelCompanyName", 22);
            this.textBoxDescription = new TextBox();
            this.okButton = new Button();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.labelProductName, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelVersion, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelCopyright, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.labelCompanyName, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxDescription, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.okButton, 0, 5);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(9, 9);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel.Size = new Size(417, 245);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = DockStyle.Fill;
            this.textBoxDescription.Margin = new Padding(6, 3, 3, 3);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = ScrollBars.Both;
            this.textBoxDescription.Size = new Size(271, 126);
            this.textBoxDescription.TabIndex = 23;
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.Cancel;
            this.okButton.Location = new Point(339, 219);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 24;
            this.okButton.Text = "&OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(435, 263);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.Padding = new Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
