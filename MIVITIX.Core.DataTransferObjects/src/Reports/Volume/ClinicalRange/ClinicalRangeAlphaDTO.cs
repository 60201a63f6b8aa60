/*
 * Presents an alphanumeric clinical range as a test-volume row. Each IClinicalRangeResult member
 * is a formatted string computed on each read, and each row counts as one through Amount.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeAlphaDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public string Result { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string ReferenceRange { get; set; }
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        /// <summary>
        /// ToUpper on the result of GetName throws NullReferenceException if TestType holds a value
        /// with no named member.
        /// </summary>
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => String.Empty;
        /// <summary>
        /// Joins Result and the flag's enum name with two spaces, a dash and two spaces. An unnamed
        /// flag value leaves nothing after the dash.
        /// </summary>
        public string ClinicalRange => Result + "  -  " + Enum.GetName(typeof(ResultFlagAlpha), Flag);
        public string GenderFormmatted => string.Empty;
        public string CutOffFormatted => string.Empty;
        public int Amount => 1;
    }
}
