/*
 * Carries one alphanumeric QC result entry with its lot, and works out display values from that
 * lot. IsValid is true only when none of MissingLot, MissingTest and MissingLotTest is set.
 * PreviewExpectedResult reads the lot itself: a non-numeric lot gives its AlphaExpectedResult, and
 * a numeric lot gives the expected result of the active numeric entry for this TestId.
 * PreviewResultFlag and PreviewReferenceRange both use the single active alpha entry whose Result
 * equals this Result. They are empty when there is no lot, the result is blank or it equals
 * DefaultValue.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.QC.QCResult
{
    public class QCAlphaResultDTO : LISDTO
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

        public bool MissingLot { get; set; }

        public bool MissingLotTest { get; set; }
        public string MissingLotTests { get; set; }
        public bool MissingTest { get; set; }

        public string DecimalValues { get; set; }

        public string DefaultValue { get; set; }
        public ResultFlagAlpha Flag { get; set; }

        /// <summary>
        /// Enum.GetName returns null for a value not defined in ResultFlagAlpha, so this yields
        /// null there instead of throwing; e.g. a defined member named In gives "IN".
        /// </summary>
        public string FlagFormatted => Enum.GetName(typeof(ResultFlagAlpha), Flag)?.ToUpperInvariant();
        public bool IsValid { get => !MissingLot && !MissingTest && !MissingLotTest; }

        /// <summary>
        /// ToLocalTime treats a value of Unspecified kind as UTC, so the stored EntryDate is
        /// shifted by the local offset before display.
        /// </summary>
        public DateTime EntryDateUtc { get => EntryDate.ToLocalTime(); }
        public string EntryDateTime { get => EntryDateUtc.ToShortTimeString(); }

        public string PreviewExpectedResult
        {
            get
            {
                if (QcLotDto == null)
                    return string.Empty;
                if (QcLotDto.QCLotType != QCLotType.Numeric)
                    return QcLotDto.AlphaExpectedResult;
                // No NumericResults list or no active match gives null; two active entries with
                // the same TestId make SingleOrDefault throw InvalidOperationException.
                var nr = QcLotDto.NumericResults?.SingleOrDefault(n => n.TestId == TestId && n.Active);
                return nr?.ExpectedResult;
            }
        }

        public string PreviewResultFlag
        {
            get
            {
                // A result equal to DefaultValue counts as not entered, so no flag is looked up
                // for it.
                if (QcLotDto == null || Result == null || Result == "" || Result == DefaultValue)
                {
                    return string.Empty;
                }
                var alpha = QcLotDto.AlphaResults.SingleOrDefault(a => a.Result == Result && a.Active);
                // The match must be exact and case-sensitive, and an entry with no Flag also gives
                // an empty string.
                return alpha?.Flag?.ToString() ?? string.Empty;
            }
        }

        public string PreviewReferenceRange
        {
            get
            {
                if (QcLotDto == null || Result == null || Result == "" || Result == DefaultValue)
                {
                    return string.Empty;
                }
                var alpha = QcLotDto.AlphaResults.SingleOrDefault(a => a.Result == Result && a.Active);
                return alpha?.ReferenceRange ?? string.Empty;
            }
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int ControlLevelRangeId { get; set; }
    }
}
