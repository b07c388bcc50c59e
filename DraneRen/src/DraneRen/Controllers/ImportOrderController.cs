/*
 * Import job for order files. ImportFile is called by the base class for each unprocessed file; it
 * logs progress, then runs LoadXML followed by ConvertModel. OrderStatusLine describes one status
 * row for an order line and its sub-line.
 */
using System;
using System.Xml;
using DraneRen.Helpers;
using DraneRen.DataTypes;

namespace DraneRen.Controllers
{
    public class ImportOrderController: ImportJobController
    {

        /// <summary>
        /// Det aktuella jobbet
        /// </summary>
        private Job job;
        internal class OrderStatusLine
        {
            public String OrderNo { get; set; }
            public int OrderLineNo { get; set; }
            public int OrderSubLineNo { get; set; }
            public String OrderSystemId { get; set; }
            public String ProductId { get; set; }
            public Double Quantity { get; set; }
            public int Status { get; set; }
            public String DeliveryDate { get; set; }

        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sourcejob">Det jobb som ska bearbetas</param>
        public ImportOrderController(Job sourcejob)
        {
            job = sourcejob;
            // The job is kept here and also passed to the base class, whose RunImportJob throws if
            // no job has been set.
            SetJob(sourcejob);
        }


        public void Check()
        {

        }


        public void Import()
        {

        }

        internal OrderStatusLine[] Lines { get; set; }


        /// <summary>
        /// Imports an order
        /// </summary>
        /// <param name="filename">Order with orderlines.</param>
        internal override void ImportFile(string filename) 
        {
            // Any exception from this method reaches the base ImportFiles, which reports it and
            // moves the file to Felaktiga instead of Behandlade.
            LogController.Instance.NewMessage("Behandlar fil.");

            LoadXML(filename);
            LogController.Instance.NewMessage("Läser in data.");

            ConvertModel();
        }


        private void ConvertModel()
        {

        }

        private void LoadXML(String filename)
        {
        }


        protected void ImportItem(XmlNode root)
        {

        }


        private void CopyItemsToOrderHead(XmlNode root)
        {
        }

        private void CopyItemsToOrderLine(XmlNode line)
        {
        }
    }
}
