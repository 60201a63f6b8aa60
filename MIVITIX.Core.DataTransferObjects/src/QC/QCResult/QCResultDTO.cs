/*
 * Carries one QC result for a control run and test, along with the lot it is checked against, and
 * derives display and check values from that lot. The lot's active numeric entry for the same
 * TestId supplies format, range and unit, while alpha lots supply the flag. Members using
 * SingleOrDefault throw when more than one active entry matches.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCResult
{
    public class QCResultDTO : LISDTO
    {
        public int ControlId { get; set; }
        public string ControlName { get; set; }
        public int Run { get; set; }
        public QCLotDTO QcLotDto { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public string InstrumentName { get; set; }
        public int Instrument { get; set; }
        public string Result { get; set; }
        public DateTime EntryDate { get; set; }
        public string Comment { get; set; }
        public int? QcControlMeasuringUnitId { get; set; }
        public string QcControlMeasuringUnit { get; set; }
        /// <summary>
        /// Uses the unit of the first active numeric setting for this test in the lot, else the
        /// control's own unit, also with no lot. Throws if the lot's NumericResults is null.
        /// </summary>
        public string MeasuringUnit => QcLotDto?.NumericResults.FirstOrDefault(t => t.TestId == TestId && t.Active)?.MeasuringUnitName ?? QcControlMeasuringUnit;
        public bool MissingLot { get; set; }
        public bool MissingLotTest { get; set; }
        public string MissingLotTests { get; set; }
        public bool MissingTest { get; set; }
        public string DecimalValues { get; set; }

        #region Calculated Properties
        /// <summary>
        /// Needs QcLotDto and its NumericResults to be non-null; gives null when no active entry
        /// matches TestId.
        /// </summary>
        public string CalculatedDecimalValues => QcLotDto.NumericResults.SingleOrDefault(t => t.TestId == TestId && t.Active)?.DecimalValues;
        /// <summary>
        /// With Result "3.14159" and format "0.00" this gives "3.14"; text that does not parse
        /// under the current culture, or a missing format, returns Result unchanged.
        /// </summary>
        public string ResultFormatted => float.TryParse(Result, out var resultParsed) && CalculatedDecimalValues != null ? resultParsed.ToString(CalculatedDecimalValues) : Result;
        public string DefaultValue { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public string FlagFormatted => Enum.GetName(typeof(ResultFlagAlpha), Flag)?.ToUpperInvariant();

        public bool IsValid => !MissingLot && !MissingTest && !MissingLotTest;
        public DateTime EntryDateUtc => EntryDate.ToLocalTime();
        public string EntryDateTime => EntryDateUtc.ToShortTimeString();
        /// <summary>
        /// For a numeric lot, gives the range text of the one active entry for TestId, or null when
        /// none matches; other lot types get the lot's alpha text.
        /// </summary>
        public string PreviewExpectedResult => QcLotDto == null ? string.Empty : QcLotDto.QCLotType == QCLotType.Numeric ?
                QcLotDto.NumericResults.Where(n => n.TestId == TestId && n.Active).Select(n => n.ExpectedResult).SingleOrDefault() :
                QcLotDto.AlphaExpectedResult;
        public string PreviewResultFlag
        {
            get
            {
                // Shows no flag without a lot, for an empty result, or while the result still
                // equals DefaultValue.
                if (QcLotDto == null || string.IsNullOrEmpty(Result) || Result == DefaultValue) return string.Empty;

                if (QcLotDto.QCLotType == QCLotType.Numeric)
                {
                    // A numeric lot with non-numeric text gets no flag.
                    if (!float.TryParse(Result, out var resultParsed)) return string.Empty;
                    var nr = QcLotDto.NumericResults.SingleOrDefault(n => n.TestId == TestId && n.Active);
                    // A null bound makes its comparison false, so it never causes "Out"; bounds 2
                    // and 5 give "Out" for 6 and "In" for 5.
                    return nr == null ? string.Empty :
                            resultParsed < nr.MinValue || resultParsed > nr.MaxValue ? "Out" : "In";
                }

                // Other lot types match the result text exactly, case included, and show that
                // entry's flag name, or nothing when no entry or flag matches.
                var alpha = QcLotDto.AlphaResults.SingleOrDefault(a => a.Result == Result && a.Active);
                return alpha?.Flag?.ToString() ?? string.Empty;
            }
        }
        /// <summary>
        /// Prefers the control's own unit id, unlike MeasuringUnit, which prefers the lot's unit.
        /// Only a numeric lot can supply the fallback, and QcLotDto must then be non-null.
        /// </summary>
        public int? MeasuringUnitId => QcControlMeasuringUnitId ?? (QcLotDto.QCLotType != QCLotType.Numeric ? null : QcLotDto.NumericResults.SingleOrDefault(nr => nr.TestId == TestId && nr.Active)?.MeasuringUnitId);
        #endregion
    }
}
