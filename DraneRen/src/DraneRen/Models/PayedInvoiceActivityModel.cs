/*
 * Holds one paid invoice as an activity record, either empty with zeroed numbers or filled from a
 * VBSModel.InvoicePayment. The filled form takes customer and order numbers from the payment's
 * order, invoice number, date and amount from its invoice, and pay date and employee from its
 * payment. Both constructors take the description from the application settings.
 */
using System;
using BELNOLIO.VismaBusiness.Helpers;
using DraneRen.Controllers;
using DraneRen.Properties;

namespace DraneRen.Models
{
    internal class PayedInvoiceActivityModel
    {
        public PayedInvoiceActivityModel()
        {
            Description = Settings.Default.PayedActivityMessage;
            Status = 0;
            ActorNo = 0;
            CustNo = 0;
        }
        public PayedInvoiceActivityModel(VBSModel.InvoicePayment raw)
        {
            try
            {
                Description = Settings.Default.PayedActivityMessage;

                CustNo = raw.Order.CustNo;
                // InvoNo is converted to a long, so a non-numeric value throws here; like any
                // other failure while copying, it is logged and rethrown.
                InvoiceNo = Convert.ToInt64(raw.Invoice.InvoNo);
                PayDate = raw.Payment.PayedDt;
                InvoiceDate = raw.Invoice.Dt1;
                InvoiceAmount = raw.Invoice.CurAm;
                EmployeeNo = raw.Payment.EmpNo;

                OrderNo = raw.Order.OrdNo;
            }
            catch (Exception ex)
            {
                LogController.log.Debug("PayedInvoiceActivityModel", ex);
                throw ex;
            }


        }
        private VBSModel.InvoicePayment payedinvoice;

        public long ActorNo { get; set; }

        public long CustNo { get; set; }

        public long InvoiceNo { get; set; }

        public long InvoiceDate { get; set; }

        public long PayDate { get; set; }

        public long Status { get; set; }

        public string Description { get; set; }

        public long EmployeeNo { get; set; }

        public long OrderNo { get; set; }

        public decimal InvoiceAmount { get; set; }

        public int R4 { get; set; }

        public long? MembershipStartDate { get; set; }

        public long? MembershipEndDate { get; set; }
    }
}
