/*
 * Groups a customer transaction, a sales order journal and a rental agreement into one object for
 * the invoice status report; it holds no logic.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;

namespace DraneRen.Features.Invoice.InvoiceStatusReport
{
    public class InvoiceStatusDto
    {
        public CustomerTransaction Transaction { get; set; }
        public SalesOrderJournal Journal { get; set; }
        public SMSRentalAgreement Agreement { get; set; }
    }
}
