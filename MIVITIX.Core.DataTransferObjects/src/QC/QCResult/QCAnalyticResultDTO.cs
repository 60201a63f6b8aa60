/*
 * Carries one QC result for a test, control and instrument, and evaluates it against the lot in
 * QcLotDto. Each numeric getter looks up the one numeric lot entry whose TestId matches, with no
 * Active filter, and exposes one of its settings. These getters and ResultType read QcLotDto
 * directly, so the lot must be set before they are used. ResultFlag flags a numeric lot's result
 * In or Out against that entry's MinValue and MaxValue, and takes a non-numeric lot's flag from
 * the matching active alpha entry.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCResult
{
    public class QCAnalyticResultDTO : LISDTO
    {
        public int TestId { get; set; }

        public string TestName { get; set; }

        public string TestAbbreviatedName { get; set; }

        public int ControlId { get; set; }

        public string ControlName { get; set; }

        public int InstrumentId { get; set; }

        public string InstrumentName { get; set; }

        public string Result { get; set; }

        public string DefaultValue { get; set; }

        public DateTime EntryDate { get; set; }

        public int Run { get; set; }

        public string MeasuringUnitName { get; set; }

        public string ExpectedResult { get; set; }

        public ResultFlagAlpha Flag { get; set; }

        public QCLotDTO QcLotDto { get; set; }


        /// <summary>
        /// No match gives null, and two entries with this TestId make SingleOrDefault throw; every
        /// getter below repeats the same search.
        /// </summary>
        public float? MinValue { get => QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId)?.MinValue; }

        public float? StandardDeviation { get => QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId)?.StandardDeviation; }


        public float? AssignedMean { get => QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId)?.AssignedMean; }


        public float? CalculatedMean { get => QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId)?.CalculatedMean; }


        public int? NTimesSD { get => QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId)?.NTimesSD; }


        public float? MaxValue { get => QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId)?.MaxValue; }

        public QCLotType ResultType => QcLotDto.QCLotType;

        public bool IsRangeCalculatedWithSD
        {
            get
            {
                float? min = MinValue;
                float? max = MaxValue;
                float? mean = AssignedMean;
                float? sd = StandardDeviation;
                float? factor = NTimesSD;
                // The check is exact float equality, so it holds only when the stored bounds equal
                // mean ± sd × factor exactly: mean 10, sd 2, factor 3 gives 4 and 16, and min 4
                // with max 16 returns true. A null operand makes a bound null, so it matches only
                // a null min or max.
                if (min == (mean - sd * factor) && max == (mean + sd * factor))
                    return true;
                return false;
            }
        }

        public string ResultFlag
        {
            get
            {
                // A result equal to DefaultValue counts as not entered and gets no flag.
                if (QcLotDto == null || Result == null || Result == "" || Result == DefaultValue)
                {
                    return string.Empty;
                }

                if (ResultType == QCLotType.Numeric)
                {
                    // A numeric lot with non-numeric text gets no flag.
                    if (!float.TryParse(Result, out var flo)) return string.Empty;
                    var qcNr = QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId);
                    if (qcNr == null)
                        return string.Empty;
                    // The bounds are inclusive: with min 4 and max 16, a result of 16 is In and
                    // 16.1 is Out. float.TryParse above uses the current culture, so the decimal
                    // separator follows the machine settings.
                    if (flo < qcNr.MinValue || flo > qcNr.MaxValue)
                    {
                        return "Out";
                    }
                    else
                    {
                        return "In";
                    }
                }
                // Only the active alpha entry matching the result counts; no match returns no flag.
                var qcAr = QcLotDto.AlphaResults.SingleOrDefault(a => a.Result == Result && a.Active);
                return qcAr?.Flag?.ToString() ?? string.Empty;
            }
        }
    }
}
