using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A permitted diagnosis rule as the audit lists it, with its CPT code's name.
    /// </summary>
    public class PermittedDiagnosisRuleAuditDTO : LISDTO
    {
        public string Name { get; set; }
        public string CptCode { get; set; }
        public Gender Gender { get; set; }
    }
}
