/*
 * Grid row for permitted-diagnosis rule audits with the rule name, CPT code and gender, filled by
 * name-matched mapping.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Audit.PermittedDiagnosisRules
{
    public class PermittedDiagnosisRuleAuditGrid: LISDTO
    {
        public string Name { get; set; }
        public string CptCode { get; set; }
        public Gender Gender { get; set; }


    }
}
