/*
 * Criteria for selecting diagnoses: optional client, CPT code, bill type and payer ids, plus
 * DxVersion and Gender.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Utils.Billing
{
    public class DiagnosisFilter
    {
        public int? ClientId { get; set; }
        public int? CptCodeId { get; set; }
        public int? BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public DxIcdType DxVersion { get; set; }
        public Gender Gender { get; set; }
    }
}
