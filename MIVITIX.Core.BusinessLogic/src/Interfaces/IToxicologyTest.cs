/*
 * Toxicology test result contract that holds the result value, flags, reference range, cutoff,
 * medication id sets and verification fields. Get-only members such as TestId, Comment and Type
 * cannot be set through it.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    public interface IToxicologyTest
    {
        decimal? DecimalResult { get; set; }
        int TestId { get; }
        string Flag { get; set; }
        ResultFlagAlpha AlphaFlag { get; set; }
        string ReferenceRange { get; set; }
        string SpecialResult { get; set; }
        string ReportAs { get; set; }
        string Cutoff { get; set; }
        /// <summary>
        /// A HashSet, so duplicate medication ids collapse into a single entry.
        /// </summary>
        HashSet<int> OrderMedicationIds { get; }
        HashSet<int> MedicationIds { get; }
        string ToxicologyVerificationValue { get; set; }
        ToxicologyRxVerification ToxicologyVerification { get; set; }
        bool IsToxicologyNegative { get; }
        bool IsToxicologyPositive { get; }
        int MId { get; }
        string Comment { get; }
        string ClinicalRangeComment { get; set; }
        TestType Type { get; }
        RatioFormula? RatioFormula { get; }
        ResultType ResultType { get; }
        int Id { get; set; }
    }
}
