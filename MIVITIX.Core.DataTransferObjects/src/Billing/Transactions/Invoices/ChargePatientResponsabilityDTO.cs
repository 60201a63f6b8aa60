/*
 * Patient-responsibility split of a charge, with the total stored as given rather than summed.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class ChargePatientResponsabilityDTO : LISDTO
    {
        public decimal Deductible { get; set; }
        public decimal CoIns { get; set; }
        public decimal CoPay { get; set; }
        public decimal PatientResponsabilityAmount { get; set; }
    }
}
