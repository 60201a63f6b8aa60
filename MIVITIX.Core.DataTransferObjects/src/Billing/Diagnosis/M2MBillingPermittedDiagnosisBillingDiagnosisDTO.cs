/*
 * Entry that links a diagnosis to a permitted-diagnosis set at a position. DiagnosisDTO and
 * PermittedDiagnosisDTO build these entries from their entities.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Diagnosis
{
    public class M2MBillingPermittedDiagnosisBillingDiagnosisDTO : LISDTO
    {
        public int BillingPermittedDiagnosisId { get; set; }
        public int BillingDiagnosisId { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// Only BillingDiagnosisId decides equality. One diagnosis placed at positions 1 and 2, or
        /// placed in two different sets, compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is M2MBillingPermittedDiagnosisBillingDiagnosisDTO objS)
                return this.BillingDiagnosisId == objS.BillingDiagnosisId;

            return false;
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int CptCodeDiagnosisId { get; set; }
        public bool IsPrimaryDiagnosis { get; set; }
    }
}
