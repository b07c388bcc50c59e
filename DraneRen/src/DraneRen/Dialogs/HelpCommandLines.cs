/*
 * Shows ApplicationCommandLines.GetHelpText in a read-only monospace text box; the single OK
 * button is both accept and cancel button, so Enter and Escape both act as pressing OK, which
 * gives DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DraneRen.Helpers;

namespace DraneRen.Dialogs
{
    /// <summary>
    /// Shows the command-line switches the program understands.
    /// </summary>
    public class HelpCommandLines : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBox1;
        private Panel panel1;
        private Button buttonOK;

        public HelpCommandLines()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates textBox1.
            this.textBox1.Text = ApplicationCommandLines.GetHelpText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.panel1 = new Panel();
            this.buttonOK = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(684, 40);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(597, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // HelpCommandLines
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 261);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "HelpCommandLines";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Hjälp - kommandorad";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
