/*
 * Uses the same alphanumeric range shape as the plain alpha row, with an added ExcludeFromReports
 * flag. Unit, gender and cutoff text are always empty.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeAlphaMicroDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public string Result { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string ReferenceRange { get; set; }
        public bool ExcludeFromReports { get; set; }
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => String.Empty;
        /// <summary>
        /// Joins Result and the flag's enum name with a spaced dash. GetName gives null for an
        /// unnamed flag, and concatenation treats that null as empty.
        /// </summary>
        public string ClinicalRange => Result + "  -  " + Enum.GetName(typeof(ResultFlagAlpha), Flag);
        public string GenderFormmatted => string.Empty;
        public string CutOffFormatted => string.Empty;
        /// <summary>
        /// Constant 1 for every row, so summing Amount over a set of rows gives the row count.
        /// </summary>
        public int Amount => 1;
    }
}
