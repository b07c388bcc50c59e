/*
 * Adds nothing to Job; it only marks an invoice import.
 */
namespace DraneRen.DataTypes
{
    public class ImportInvoiceJob : Job
    {
    }
}
