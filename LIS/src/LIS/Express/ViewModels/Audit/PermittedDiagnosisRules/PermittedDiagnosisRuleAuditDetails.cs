/*
 * Declares an empty audit detail view model whose members all come from LISDTO.
 */
namespace LIS.Express.ViewModels.Audit.PermittedDiagnosisRules
{
    public class PermittedDiagnosisRuleAuditDetails : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public PermittedDiagnosisRuleAuditDetails()
        {
        }
    }
}
