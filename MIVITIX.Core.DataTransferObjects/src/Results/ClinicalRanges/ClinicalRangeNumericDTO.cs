/*
 * Holds a numeric clinical range for a test: normal and critical bounds, a gender, an age window
 * given as two AgeDTO values, an effective date and a unit. ToCustomString turns the normal bounds
 * into reference-range text. It picks the layout from the ResultType passed in, not from the
 * ResultType property.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeNumericDTO : LISDTO
    {
        public decimal? NormalFrom { get; set; }
        public decimal? NormalTo { get; set; }
        public decimal? CriticalFrom { get; set; }
        public decimal? CriticalTo { get; set; }
        public Gender Gender { get; set; }
        public ResultType ResultType { get; set; }
        public DateTime EffectiveDate { get; set; }
        public AgeDTO MinAge { get; set; }
        public AgeDTO MaxAge { get; set; }
        public int TestId { get; set; }
        public int? MeasuringUnitId { get; set; }
        public string ReportComment { get; set; }
        public string UnitOfMeasure { get; set; }
        /// <summary>
        /// Returns the normal range as text with resultScale decimals. If a bound that the chosen
        /// layout needs is missing, it returns the upper-cased name of ResultFlagNumeric.X instead.
        /// Example: NormalFrom 3.5, NormalTo 10 and resultScale 2 give "3.50 - 10.00" for Numeric
        /// and "&lt; 10.00" for LessThan.
        /// </summary>
        public String ToCustomString(ResultType type, int resultScale)
        {
            // Each bound is formatted on its own with the fixed-point "F" format, so the current
            // culture decides the decimal separator. A null bound stays null and triggers the X
            // checks below.
            var normalScale = NormalFrom == null ? null : NormalFrom.Value.ToString("F" + resultScale.ToString());

            var normalToScale = NormalTo == null ? null : NormalTo.Value.ToString("F" + resultScale.ToString());

            switch (type)
            {
                case ResultType.Numeric:
                    if (normalScale == null || normalToScale == null)
                        return ResultFlagNumeric.X.ToString().ToUpper();
                    return string.Format("{0} - {1}", normalScale, normalToScale);
                case ResultType.LessThan:
                    if (normalToScale == null)
                        return ResultFlagNumeric.X.ToString().ToUpper();
                    return string.Format("{0} {1}", "<", normalToScale);
                case ResultType.LessThanEqual:
                    if (normalToScale == null)
                        return ResultFlagNumeric.X.ToString().ToUpper();
                    return string.Format("{0} {1}", "<=", normalToScale);
                case ResultType.GreaterThan:
                    if (normalScale == null)
                        return ResultFlagNumeric.X.ToString().ToUpper();
                    return string.Format("{0} {1}", ">", normalScale);
                case ResultType.GreaterThanEqual:
                    if (normalScale == null)
                        return ResultFlagNumeric.X.ToString().ToUpper();
                    return string.Format("{0} {1}", ">=", normalScale);
                // Any other result type has no range text and yields an empty string.
                default:
                    return string.Empty;
            }
        }
    }
}
