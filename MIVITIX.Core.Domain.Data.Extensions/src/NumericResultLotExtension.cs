/*
 * Formats a QC lot's accepted range as text and checks whether that range is the assigned mean
 * plus or minus NTimesSD deviations.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class NumericResultLotExtension
    {
        public static string ExpectedResult(this NumericResultLot result)
        {
            return $"[{result.MinValue} ; {result.MaxValue}]";
        }

        public static bool IsRangeCalculatedWithSD(this NumericResultLot result)
        {
            // Exact equality: mean 10, SD 2, NTimesSD 2 match only [6 ; 14].
            return result.MinValue == result.AssignedMean - (result.StandardDeviation * result.NTimesSD) &&
                   result.MaxValue == result.AssignedMean + (result.StandardDeviation * result.NTimesSD);
        }
    }
}
