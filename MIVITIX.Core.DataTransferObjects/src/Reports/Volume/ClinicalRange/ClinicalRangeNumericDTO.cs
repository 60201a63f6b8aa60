/*
 * Describes a numeric reference range for one gender and age band, and builds its display text
 * from the normal bounds. ClinicalRange calls ToCustomString, which formats NormalFrom and
 * NormalTo to ResultScale decimal places and picks a layout according to ResultType. The critical
 * bounds, ages and effective date are carried on the row but do not appear in the range text.
 */
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeNumericDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public decimal? NormalFrom { get; set; }
        public decimal? NormalTo { get; set; }
        public decimal? CriticalFrom { get; set; }
        public decimal? CriticalTo { get; set; }
        public Gender Gender { get; set; }
        public DateTime EffectiveDate { get; set; }
        public AgeDTO MinAge { get; set; }
        public AgeDTO MaxAge { get; set; }
        public string UnitOfMeasure { get; set; }
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => UnitOfMeasure;
        public string ClinicalRange => ToCustomString();
        /// <summary>
        /// Returns the upper-cased Gender name, and throws if Gender holds a value with no named
        /// member.
        /// </summary>
        public string GenderFormmatted => Enum.GetName(typeof(Gender), Gender).ToUpper();
        public string CutOffFormatted => string.Empty;
        public int Amount => 1;

        /// <summary>
        /// Each interval case checks only the bound or bounds it prints. If a needed bound is
        /// missing, it returns the upper-cased NotEstablished name. Any ResultType other than the
        /// five interval types returns an empty string.
        /// </summary>
        private string ToCustomString()
        {
            // "F" plus ResultScale fixes the number of decimals, so scale 2 turns 4.5 into "4.50",
            // using the current culture's separator. A null bound stays null so the checks below
            // can detect it.
            var normalFrom = NormalFrom?.ToString($"F{this.ResultScale}");
            var normalTo = NormalTo?.ToString($"F{this.ResultScale}");

            switch (this.ResultType)
            {
                // Needs both bounds; with a scale of 2, the bounds 4.5 and 10 print as "4.50 -
                // 10.00".
                case ResultType.IntervalExclusive:
                    if (normalFrom == null || normalTo == null)
                        return ResultFlagNumeric.NotEstablished.ToString().ToUpper();
                    return $"{normalFrom} - {normalTo}";
                // Needs only the upper bound; with a scale of 1, NormalTo 5 prints as "< 5.0".
                case ResultType.IntervalLessThan:
                    if (normalTo == null)
                        return ResultFlagNumeric.NotEstablished.ToString().ToUpper();
                    return $"{"<"} {normalTo}";
                case ResultType.IntervalLessThanOrEqual:
                    if (normalTo == null)
                        return ResultFlagNumeric.NotEstablished.ToString().ToUpper();
                    return $"{"<="} {normalTo}";
                // Needs only the lower bound; with a scale of 0, NormalFrom 3 prints as "> 3".
                case ResultType.IntervalMoreThan:
                    if (normalFrom == null)
                        return ResultFlagNumeric.NotEstablished.ToString().ToUpper();
                    return $"{">"} {normalFrom}";
                case ResultType.IntervalMoreThanOrEqual:
                    if (normalFrom == null)
                        return ResultFlagNumeric.NotEstablished.ToString().ToUpper();
                    return $"{">="} {normalFrom}";
                default:
                    return string.Empty;
            }
        }
    }
}
