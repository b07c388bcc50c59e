using DraneRen.Helpers;
using DraneRen.Models;
using System;

namespace DraneRen.DataTypes
{
    /// <summary>
    /// Base for all jobs; Date is not set here and stays DateTime.MinValue unless the caller sets
    /// it.
    /// </summary>
    public abstract class Job
    {
        /// <summary>
        /// Sets or gets what profile is used for this job
        /// </summary>
        public Profile Settings { get; set; }

        public Job()
        {
            // Jobs default to GUI runs; command-line callers must set this flag explicitly.
            CommandLineJob = false;
        }

        public DateTime Date { get; set; }

        /// <summary>
        /// Sets or gets name of this job
        /// </summary>
        public string JobName { get; set; }

        /// <summary>
        /// Set or gets XSLT transformer used on exported XML
        /// </summary>
        public XSLTtransformer Transformer { get; set; }

        /// <summary>
        /// Set if command line job
        /// </summary>
        public bool CommandLineJob { get; set; }
    
        /// <summary>
        /// Set if sales order should be released immediately after creation
        /// </summary>
        public bool AutoReleaseOrder { get; set; }
    }

    /// <summary>
    /// Names the purchase order to import by number rather than by file.
    /// </summary>
    public class ImportSupplierInvoice : Job
    {
        /// <summary>
        /// Order number of the purchase order to be imported
        /// </summary>
        public int Ordernr { get; set; }
    }
}
