/*
 * Grid row view model for permitted-diagnosis-rule audit entries, extending AuditEntryGrid with a
 * diagnosis id, a name and an Entry string, each a plain field-backed property with no validation.
 */
namespace LIS.Express.ViewModels.Audit.PermittedDiagnosisRules
{
    public class PermittedDiagnosisRuleAuditEntryGrid : AuditEntryGrid
    {
        private int permittedDiagnosisId;
        private string name;
        private string entry;
        public PermittedDiagnosisRuleAuditEntryGrid()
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
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// No format is enforced here; whatever string the mapper or caller assigns is returned
        /// unchanged.
        /// </summary>
        public string Entry
        {
            get
            {
                return entry;
            }
            set
            {
                entry = value;
            }
        }
    }
}
