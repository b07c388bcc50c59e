/*
 * Holds the current log happening and tells subscribers each time it is set. Every assignment to
 * Happening raises HappeningChanged, even with unchanged text. Exceptions from handlers are
 * swallowed, and a throwing handler stops later handlers in the list from being called.
 */
using System;
using System.Windows.Forms;

namespace DraneRen.Models
{
    /// <summary>
    /// Model för log-händelser.
    /// </summary>
    public class LogModel
    {
        private string happening;

        public string Happening
        {
            get
            {
                return this.happening;
            }
            set
            {
                this.happening = value;
                // The value is stored before the event fires, so handlers read the new text.
                this.OnHappeningChanged();
            }
        }

        protected void OnHappeningChanged()
        {
            if (HappeningChanged != null)
            {
                try
                {
                    HappeningChanged(this, new EventArgs());
                }
                catch
                {
                }
            }
        }

        #region Event-hanterare för begäran ny data

        public delegate void HappeningChangedHandler(LogModel appeventmodel, EventArgs happeningChanged);
        public event HappeningChangedHandler HappeningChanged;

        #endregion
        
       
    }
}
