/*
 * Describes a titer range row for one gender and age band. The range text is the normal sign
 * followed directly by the normal value, and the gender is shown as its upper-cased name. The
 * critical values, ages and effective date are carried on the row but not shown.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeTiterDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public string NormalSign { get; set; }
        public string Normal { get; set; }
        public string CriticalSign { get; set; }
        public string Critical { get; set; }
        public Gender Gender { get; set; }
        public DateTime EffectiveDate { get; set; }
        public AgeDTO MinAge { get; set; }
        public AgeDTO MaxAge { get; set; }
        public string UnitOfMeasure { get; set; }
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => UnitOfMeasure;
        /// <summary>
        /// Plain concatenation with no space, so the sign "&lt;" with the normal value "1:40" gives
        /// "&lt;1:40". A null part is treated as empty.
        /// </summary>
        public string ClinicalRange => NormalSign + Normal;
        public string GenderFormmatted => Enum.GetName(typeof(Gender), Gender).ToUpper();
        public string CutOffFormatted => string.Empty;
        public int Amount => 1;
    }
}
