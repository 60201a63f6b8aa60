/*
 * Holds an alphanumeric clinical range for a microbiology test: the result text and the flag it
 * maps to, the reference range, the effective date, the report comment and ExcludeFromReports. All
 * members are plain auto-properties with no logic.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeAlphaMicroDTO : LISDTO
    {
        public string Result { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string ReferenceRange { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string Test { get; set; }
        public string ReportComment { get; set; }
        public bool ExcludeFromReports { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string ClinicalRangeGroup { get; set; }
    }
}
