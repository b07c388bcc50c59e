/*
 * Shows LogController events as timestamped, coloured rows in a docked list. The constructor hooks
 * nine events on the shared LogController instance, and each handler passes a Swedish event label,
 * the text and a colour to AddRow. Dispose removes the same nine handlers. Because HideOnClose is
 * set, closing the window only hides it, so the subscriptions stay live until the form is
 * disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DraneRen.Controllers;
using WeifenLuo.WinFormsUI.Docking;

namespace DraneRen.Dialogs
{
    /// <summary>
    /// Docked log window listing what LogController reports: categories, files, items, messages
    /// and errors.
    /// </summary>
    public class FormLogMessages : DockContent
    {
        private System.ComponentModel.IContainer components = null;
        private ListView listView1;
        private ColumnHeader columnTime;
        private ColumnHeader columnType;
        private ColumnHeader columnText;

        public FormLogMessages()
        {
            InitializeComponent();

            LogController log = LogController.Instance;
            log.OnNewCategoryStart += Log_OnNewCategoryStart;
            log.OnNewCategoryStop += Log_OnNewCategoryStop;
            log.OnNewFile += Log_OnNewFile;
            log.OnFileClose += Log_OnFileClose;
            log.OnFileError += Log_OnFileError;
            log.OnNewItem += Log_OnNewItem;
            log.OnItemClose += Log_OnItemClose;
            log.OnItemError += Log_OnItemError;
            log.OnNewMessage += Log_OnNewMessage;
        }

        /// <summary>
        /// Events may arrive on any thread. Off the UI thread, the call queues itself with
        /// BeginInvoke and returns at once. The queued call checks IsDisposed again before it
        /// touches the list.
        /// </summary>
        private void AddRow(string type, string text, Color color)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => AddRow(type, text, color)));
                return;
            }
            // Only the time of day is shown, in 24-hour form such as 14:05:09, so rows from
            // different days cannot be told apart.
            ListViewItem item = new ListViewItem(new string[] { DateTime.Now.ToString("HH:mm:ss"), type, text });
            item.ForeColor = color;
            listView1.Items.Add(item);
            // Scrolls so that the newest row is visible.
            item.EnsureVisible();
        }

        private void Log_OnNewCategoryStart(string categoryname)
        {
            AddRow("Kategori", categoryname, Color.DarkBlue);
        }

        private void Log_OnNewCategoryStop(string categoryname)
        {
            AddRow("Kategori klar", categoryname, Color.DarkBlue);
        }

        private void Log_OnNewFile(string filename)
        {
            AddRow("Fil", filename, Color.Black);
        }

        /// <summary>
        /// The close events carry no text, so the message column stays empty.
        /// </summary>
        private void Log_OnFileClose()
        {
            AddRow("Fil klar", string.Empty, Color.Black);
        }

        /// <summary>
        /// Errors are red, categories dark blue, and everything else black.
        /// </summary>
        private void Log_OnFileError(string error)
        {
            AddRow("Filfel", error, Color.Red);
        }

        private void Log_OnNewItem(string str)
        {
            AddRow("Artikel", str, Color.Black);
        }

        private void Log_OnItemClose()
        {
            AddRow("Artikel klar", string.Empty, Color.Black);
        }

        private void Log_OnItemError(string error)
        {
            AddRow("Fel", error, Color.Red);
        }

        private void Log_OnNewMessage(string message)
        {
            AddRow("Meddelande", message, Color.Black);
        }

        /// <summary>
        /// The removals must match the constructor's subscriptions one for one. A handler left
        /// attached keeps the form referenced by the controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LogController log = LogController.Instance;
                log.OnNewCategoryStart -= Log_OnNewCategoryStart;
                log.OnNewCategoryStop -= Log_OnNewCategoryStop;
                log.OnNewFile -= Log_OnNewFile;
                log.OnFileClose -= Log_OnFileClose;
                log.OnFileError -= Log_OnFileError;
                log.OnNewItem -= Log_OnNewItem;
                log.OnItemClose -= Log_OnItemClose;
                log.OnItemError -= Log_OnItemError;
                log.OnNewMessage -= Log_OnNewMessage;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView1 = new ListView();
            this.columnTime = new ColumnHeader();
            this.columnType = new ColumnHeader();
            this.columnText = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.columnTime,
            this.columnType,
            this.columnText});
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(784, 200);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Tid";
            this.columnTime.Width = 70;
            // 
            // columnType
            // 
            this.columnType.Text = "Händelse";
            this.columnType.Width = 110;
            // 
            // columnText
            // 
            this.columnText.Text = "Meddelande";
            this.columnText.Width = 900;
            // 
            // FormLogMessages
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 200);
            this.Controls.Add(this.listView1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Name = "FormLogMessages";
            this.ShowHint = DockState.DockBottom;
            this.ShowIcon = false;
            this.Text = "Loggfönster";
            this.ResumeLayout(false);
        }
    }
}
