/*
 * Holds a job and an abort flag; setting Abort to true also calls AbortImports, while setting it
 * to false only clears the flag.
 */
using DraneRen;
using System.Windows.Forms;
using DraneRen.Helpers;
using DraneRen.DataTypes;

namespace DraneRen.Controllers
{
    public class ImportController
    {

        private Job job;
        private bool abort = false;

        public ImportController(Job thejob)
        {
            job = thejob;
        }


        public bool Abort
        {
            get { return abort; }
            set { abort = value; if (value) { AbortImports(); } }
        }


        public void AbortImports()
        {

        }


        public bool ImportFile(string filename)
        {
            return true;
        }



    }
}
