using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;

namespace App.Billing
{
    internal partial class AgeSelectionForm : EntityEditForm
    {
        /// <summary>
        /// A link to one billing diagnosis, carrying only its id; the rule's own id is set when
        /// the rule is saved.
        /// </summary>
        private static M2MBillingPermittedDiagnosisBillingDiagnosisDTO CreateBillingDiagnosisLink(int billingDiagnosisId)
        {
            return new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
            {
                BillingDiagnosisId = billingDiagnosisId
            };
        }
    }
}
