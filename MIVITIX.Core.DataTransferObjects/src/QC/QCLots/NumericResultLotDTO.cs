/*
 * Holds a lot's numeric settings for one test, with formatted texts that apply DecimalValues as a
 * .NET numeric format string.
 */
namespace MIVITIX.Core.DataTransferObjects.QC.QCLots
{
    public class NumericResultLotDTO : LISDTO
    {
        public int TestId { get; set; }
        public int QCLotId { get; set; }
        public int? MeasuringUnitId { get; set; }
        public string TestName { get; set; }
        public float? AssignedMean { get; set; }
        public float? CalculatedMean { get; set; }
        public float? StandardDeviation { get; set; }
        public int? NTimesSD { get; set; }
        public float? MinValue { get; set; }
        public float? MaxValue { get; set; }
        public string DecimalValues { get; set; }
        public string MeasuringUnitName { get; set; }
        /// <summary>
        /// Each formatted value is empty when its number is null. Otherwise, with DecimalValues
        /// "0.00", 3.14159 gives "3.14", while a null or empty DecimalValues falls back to general
        /// formatting; output follows the current culture.
        /// </summary>
        public string AssignedMeanFormatted => AssignedMean != null ? AssignedMean.Value.ToString(DecimalValues) : string.Empty;
        public string CalculatedMeanFormatted => CalculatedMean != null ? CalculatedMean.Value.ToString(DecimalValues) : string.Empty;

        public string MinValueFormatted => MinValue != null ? MinValue.Value.ToString(DecimalValues) : string.Empty;

        public string MaxValueFormatted => MaxValue != null ? MaxValue.Value.ToString(DecimalValues) : string.Empty;
    }
}
