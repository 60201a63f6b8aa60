/*
 * Pairs a patient id with a full diagnosis record.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Diagnosis
{
    public class M2MBillingDiagnosisPatientDTO : LISDTO
    {
        public int PatientId { get; set; }
        public DiagnosisDTO Diagnosis { get; set; }
    }
}
