/*
 * Pairs an order id with a full diagnosis record.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Diagnosis
{
    public class M2MBillingDiagnosisOrderDTO : LISDTO
    {
        public int OrderId { get; set; }
        public DiagnosisDTO Diagnosis { get; set; }
    }
}
