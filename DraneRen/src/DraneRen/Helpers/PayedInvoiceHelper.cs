/*
 * Collects invoices from customer transactions, marking each as paid or written off, with one
 * entry per invoice number. ParseInvoiceList walks the transactions in order. Invoices with an
 * amount at or below the static MaxAmountWhenToWriteOff become Paid entries. A credit whose AgRef
 * holds a number either marks the referenced entry as Avskriven or adds an Avskriven entry under
 * the credit's own number. GetItem finds an entry by invoice number, so no number is added twice.
 * Items is not cleared between calls, so repeated calls on one instance add to the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRen.Properties;
using DraneRen.Helpers;

namespace DraneRen.Helpers
{
    class PayedInvoiceHelper
    {
        public enum InvoiceStates
        {
            Unknown = 0,
            Avskriven = 1,
            Paid = 2
        }

        /// <summary>
        /// Static, so all instances share the same limit. An invoice whose RCurAm is above it is
        /// skipped.
        /// </summary>
        static decimal MaxAmountWhenToWriteOff;

        internal class PayedInvoice
        {
            public long CustNo { get; set; }
            public long InvoiceNo { get; set; }
            public PayedInvoiceHelper.InvoiceStates InvoiceState { get; set; }
            /// <summary>
            /// yyyyMMdd
            /// </summary>
            public long PayDate { get; set; }

            public long Status { get; set; }

            public string Description { get; set; }


            public long EmployeeNo { get; set; }


            public PayedInvoice()
            {
                // Each new entry gets its Description from the settings and Status 0;
                // ParseInvoiceList then overwrites CustNo.
                this.Description = Properties.Settings.Default.PayedActivityMessage;
                this.Status = 0;
                this.CustNo = 0;
            }


            public int OrdNo
            { get; set; }
        }


        internal List<PayedInvoice> Items
        { get; set; }

        public PayedInvoiceHelper()
        {
            Items = new List<PayedInvoice>();
        }

        internal void ParseInvoiceList(CustTr[] items)
        {
            PayedInvoiceHelper.PayedInvoice pi;
            foreach (var item in items)
            {
                // Only the Invoice and Credit voucher types are handled; other types are skipped.
                switch (item.VoTp)
                {
                    case (int)Models.VBSModel.InvoiceTypes.Invoice:
                        if (item.RCurAm <= PayedInvoiceHelper.MaxAmountWhenToWriteOff)
                        {
                            // An invoice number already in Items is neither added again nor
                            // changed.
                            pi = this.GetItem(item.VoNo);
                            if (pi == null)
                            {
                                PayedInvoice item2 = new PayedInvoice();
                                item2.CustNo = item.CustNo;
                                item2.InvoiceNo = item.VoNo;
                                item2.InvoiceState = PayedInvoiceHelper.InvoiceStates.Paid;
                                item2.EmployeeNo = item.EmpNo;
                                item2.OrdNo = item.OrdNo;
                                // PayDate is today's date as yyyyMMdd, not a date taken from the
                                // transaction.
                                item2.PayDate = BusinessHelper.ConvertToIntDate(DateTime.Now.Date);
                                this.Items.Add(item2);
                            }
                        }
                        break;
                    case (int)Models.VBSModel.InvoiceTypes.Credit:
                        long refno;
                        // A credit with an empty or non-numeric AgRef is skipped.
                        if (!String.IsNullOrEmpty(item.AgRef))
                        {
                            refno = 0;
                            if (Int64.TryParse(item.AgRef, out refno))
                            {
                                pi = this.GetItem(refno);
                                // A credit only matches invoices seen earlier in this array or in
                                // earlier calls. If its invoice comes later, the credit gets an
                                // entry of its own, and the invoice is then added as Paid.
                                if (pi != null)
                                {
                                    pi.InvoiceState = PayedInvoiceHelper.InvoiceStates.Avskriven;
                                }
                                else
                                {
                                    pi = this.GetItem(item.VoNo);
                                    if (pi == null)
                                    {
                                        PayedInvoice item2 = new PayedInvoice();
                                        item2.CustNo = item.CustNo;
                                        item2.InvoiceNo = item.VoNo;
                                        item2.EmployeeNo = item.EmpNo;
                                        item2.OrdNo = item.OrdNo;
                                        item2.PayDate = BusinessHelper.ConvertToIntDate(DateTime.Now.Date);
                                        item2.InvoiceState = PayedInvoiceHelper.InvoiceStates.Avskriven;
                                        this.Items.Add(item2);
                                    }
                                }
                            }
                        }
                        break;                    
                }
            }            
        }

        private PayedInvoiceHelper.PayedInvoice GetItem(long invoiceno)
        {
            // A linear search that returns the first match or null; each call scans the whole
            // list.
            var t = this.Items.Where(x => x.InvoiceNo == invoiceno);
            if (t.Any())
            {
                return t.First();
            }
            return null;
        }
    }
}
