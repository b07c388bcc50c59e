/*
 * Keeps one shared instance of each of two forms. Each form is created on first property access
 * and then reused, and DisposeForms tears both down together.
 */
using DraneRen.Dialogs;
using System.Windows.Forms;

namespace DraneRen
{
    class FormStorage
    {
        /// <summary>
        /// These backing fields stay null until the matching property is read; DisposeForms reads
        /// the fields directly.
        /// </summary>
        private static FormLogMessages logform;
        private static FormApplication appform;

        public static FormLogMessages LogForm
        {
            get
            {
                if (logform == null)
                {
                    logform = new FormLogMessages();
                }
                return logform;
            }
        }

        public static FormApplication AppForm
        {
            get
            {
                if (appform == null)
                {
                    appform = new FormApplication();
                }
                return appform;
            }
        }

        public static void DisposeForms()
        {
            // The array is built from the fields, not the properties, so a form that was never
            // opened is null and skipped instead of being created just to be disposed. The
            // per-form try/catch lets the second form still be disposed if closing the first one
            // fails.
            foreach (var form in new Form[] { logform, appform })
            {
                try
                {
                    if (form != null)
                    {
                        form.Close();
                        form.Dispose();
                    }
                }
                catch { }
            }
        }      
    }
}
