/*
 * Holds up to four optional permitted diagnosis ids for a charge and the optional id of the rule
 * that permits them; marked [Serializable].
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class ChargeInsuranceDiagnosisDTO : LISDTO
    {
        public int? PermittedDiagnosis1Id { get; set; }
        public int? PermittedDiagnosis2Id { get; set; }
        public int? PermittedDiagnosis3Id { get; set; }
        public int? PermittedDiagnosis4Id { get; set; }
        public int? PermittedDiagnosisRuleId { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int DiagnosisId1 { get; set; }
        /// <summary>
        /// Like DiagnosisId1, these are non-nullable, so an unset slot reads 0 rather than null as
        /// the permitted ids above do.
        /// </summary>
        public int DiagnosisId2 { get; set; }
        public int DiagnosisId3 { get; set; }
        public int DiagnosisId4 { get; set; }
    }
}
