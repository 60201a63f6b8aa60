/*
 * Describes an open-text range row: it keeps an effective date, a report comment and a unit. The
 * unit is exposed as MeasuringUnitName, and the range, gender and cutoff text are empty.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeOpenDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public DateTime EffectiveDate { get; set; }
        public string ReportComment { get; set; }
        public string UnitOfMeasure { get; set; }
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => UnitOfMeasure;
        public string ClinicalRange => string.Empty;
        public string GenderFormmatted => string.Empty;
        public string CutOffFormatted => string.Empty;
        /// <summary>
        /// Fixed at 1 per row, like the other range row types.
        /// </summary>
        public int Amount => 1;
    }
}
