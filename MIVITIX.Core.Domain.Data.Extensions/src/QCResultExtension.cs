/*
 * Derives quality-control details for a QC result from its QC lot. For quantitative lots, most
 * helpers look up the lot's numeric entry whose TestId matches the result's test, and read limits,
 * mean, deviation or unit from it. Other lot types rely on the lot's own expected result and its
 * alpha results. ResultFlag brings these together: it returns "In" or "Out" against the numeric
 * limits, or the flag stored on the matching alpha result. The helpers that read QCLot expect it
 * to be set, and HasQCLot can check that first.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
	using Entities.QC;
    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.Shared.Enums;
    using System.Linq;

    public static class QCResultExtension
	{
        /// <summary>
        /// The test is exact string equality; ResultFlag returns an empty flag for the same case.
        /// </summary>
        public static bool HasDefaultValue(this QCResult result)
        {
            return result.Result == result.DefaultValue;
        }

        /// <summary>
        /// A quantitative lot reads the numeric entry for this test and gives null when the lot has
        /// none. SingleOrDefault throws if the lot holds two entries for the same test.
        /// </summary>
        public static string ExpectedResult(this QCResult result)
        {
            if (result.QCLot.QcLotType != QCLotType.Quantitative)
            {
                return result.QCLot.ExpectedResult();
            }

            return result.QCLot.NumericResults
                .Where(n => n.TestId == result.TestId)
                .Select(n => n.ExpectedResult())
                .SingleOrDefault();
        }

        public static bool HasResult(this QCResult result)
        {
            return !string.IsNullOrEmpty(result.Result);
        }

        public static bool HasInstrument(this QCResult result)
        {
            return result.Instrument != null;
        }

        public static bool HasQCLot(this QCResult result)
        {
            return result.QCLot != null;
        }

        /// <summary>
        /// This and the next five lookups give null when the lot has no numeric entry for the
        /// result's test.
        /// </summary>
        public static float? StandardDeviation(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.StandardDeviation;
        }

        public static float? AssignedMean(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.AssignedMean;
        }

        public static float? CalculatedMean(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.CalculatedMean;
        }

        public static int? NTimesSD(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.NTimesSD;
        }

        public static float? MinValue(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.MinValue;
        }

        public static float? MaxValue(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.MaxValue;
        }

        /// <summary>
        /// Falls back to the control's unit when no numeric entry matches or the entry's unit is
        /// null.
        /// </summary>
        public static MeasuringUnit MeasuringUnit(this QCResult result)
        {
            var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

            return _lot?.MeasuringUnit ?? result.QCControl.MeasuringUnit;
        }

        public static QCLotType ResultType(this QCResult result)
        {
            return result.QCLot.QcLotType;
        }

        /// <summary>
        /// True only when both limits sit exactly n standard deviations from the assigned mean; for
        /// example, mean 10, SD 2 and n 3 need min 4 and max 16.
        /// </summary>
        public static bool IsRangeCalculatedWithSD(this QCResult result)
        {
            var _min = result.MinValue();
            var _mean = result.AssignedMean();
            var _sd = result.StandardDeviation();
            var _nsd = result.NTimesSD();

            var _multiply = _sd * _nsd;
            var _subtract = _mean - _multiply;

            if (_min == _subtract)
            {
                var _max = result.MaxValue();
                _mean = result.AssignedMean();
                _sd = result.StandardDeviation();
                _nsd = result.NTimesSD();

                _multiply = _sd * _nsd;
                _subtract = _mean + _multiply;
                return _max == _subtract;
            }

            return false;
        }

        /// <summary>
        /// An empty flag covers a missing lot, a missing or empty result, and a result still equal
        /// to its default value.
        /// </summary>
        public static string ResultFlag(this QCResult result)
        {
            if (result.QCLot == null ||
                result.Result == string.Empty ||
                result.Result == null ||
                result.Result == result.DefaultValue)
            {
                return string.Empty;
            }

            if (result.ResultType() == QCLotType.Quantitative)
            {
                // Quantitative result text must parse as a float under the current culture, or
                // float.Parse throws.
                var _result = float.Parse(result.Result);
                var _lot = result.QCLot.NumericResults.SingleOrDefault(nr => nr.TestId == result.TestId);

                if (_lot == null)
                {
                    return string.Empty;
                }

                // The limits are inclusive, so a result equal to MinValue or MaxValue is "In". A
                // null limit makes its comparison false, so it never yields "Out" by itself.
                if ((_result < _lot.MinValue) || (_result > _lot.MaxValue))
                {
                    return $"Out";
                }

                return $"In";
            }

            // Exactly one alpha result must match the text, or Single throws.
            var _flag = result
                .QCLot.AlphaResults
                .Single(a => a.Result == result.Result).Flag;

            // Writes the flag's value as text, or gives an empty string when the matching alpha
            // result has no flag.
            return _flag.HasValue ? $"{_flag}" : string.Empty;
        }
    }
}
