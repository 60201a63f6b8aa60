/*
 * Holds a lot's numeric target for one test: the allowed range, unit, means, standard deviation
 * and decimal format.
 */
namespace MIVITIX.Core.DataTransferObjects.QC.QCLots
{
    public class NumericResultDTO : LISDTO
    {
        public int TestId { get; set; }

        public float? MinValue { get; set; }

        public float? MaxValue { get; set; }

        /// <summary>
        /// Builds range text from the bounds, so 2 and 5 give "[2 ; 5]"; a null bound prints as
        /// nothing, as in "[ ; 5]".
        /// </summary>
        public string ExpectedResult => $"[{MinValue} ; {MaxValue}]";

        public string DecimalValues { get; set; }

        public int? MeasuringUnitId { get; set; }

        public string MeasuringUnitName { get; set; }

        public float? CalculatedMean { get; set; }

        public float? AssignedMean { get; set; }

        public float? StandardDeviation { get; set; }

        public int? NTimesSD { get; set; }
    }
}
