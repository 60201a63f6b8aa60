/*
 * Carries one alphanumeric clinical range for a test as plain settable properties: the expected
 * text result and its flag, the reference range, the effective date and the report comment, keyed
 * by TestId and TestCode. No member computes anything, so every value is whatever the filling code
 * assigns.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeAlphaDTO : LISDTO
    {
        public string Result { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string ReferenceRange { get; set; }
        public int TestId { get; set; }
        public TestType TestType { get; set; }
        public string Test { get; set; }
        public string ReportComment { get; set; }
        public string TestCode { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public bool IsNegative { get; set; }
        public bool IsNormalRange { get; set; }
        public bool IsPositive { get; set; }
        public string Value { get; set; }
    }
}
