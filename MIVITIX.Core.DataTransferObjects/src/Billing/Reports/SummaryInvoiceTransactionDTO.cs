/*
 * Holds three decimal invoice summary totals; InvoicePatientDTO creates an empty instance, so all
 * three start at zero.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class SummaryInvoiceTransactionDTO : LISDTO
    {
        public decimal TotalChargesToInsurance { get; set; }
        public decimal TotalPaidByInsurance { get; set; }
        public decimal TotalPatientResponsability { get; set; }
    }
}
