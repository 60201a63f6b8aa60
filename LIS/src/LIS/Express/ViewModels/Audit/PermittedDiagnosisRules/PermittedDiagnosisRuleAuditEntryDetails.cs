/*
 * View model for one permitted-diagnosis-rule audit entry, adding only a plain stored
 * PermittedDiagnosisId to the members inherited from AuditEntryDetails.
 */
namespace LIS.Express.ViewModels.Audit.PermittedDiagnosisRules
{
    public class PermittedDiagnosisRuleAuditEntryDetails : AuditEntryDetails
    {
        private int permittedDiagnosisId;
        public PermittedDiagnosisRuleAuditEntryDetails()
        {
        }
        public int PermittedDiagnosisId
        {
            get
            {
                return permittedDiagnosisId;
            }
            set
            {
                permittedDiagnosisId = value;
            }
        }
    }
}
