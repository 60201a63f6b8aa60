/*
 * Describes a QC control with its level, result type, instruments, lots and tests, and adds
 * read-only text forms of these for display. The constructor starts all three collections empty,
 * so the joined texts give an empty string on a new object. Setting any of these collections to
 * null afterwards makes the matching formatted property throw.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCControls
{
    public class QCControlDTO : LISDTO
    {
        #region Member Variables

        public QCControlDTO()
        {
            Instruments = new List<QCControlInstrumentDTO>();
            this.QCLots = Enumerable.Empty<string>();
            Tests = Enumerable.Empty<string>();
        }

        #endregion

        #region Properties

        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public QCLevel Level { get; set; }

        public QCResultType Type { get; set; }

        public IEnumerable<QCControlInstrumentDTO> Instruments { get; set; }

        public IEnumerable<string> QCLots { get; set; }

        public IEnumerable<string> Tests { get; set; }

        #endregion

        #region Formatted Properties

        /// <summary>
        /// Joins instrument codes with "; ", so codes A1 and B2 give "A1; B2".
        /// </summary>
        public string InstrumentFormatted => string.Join("; ", Instruments.Select(t => t.Code));

        public string QCLotFormatted => string.Join("; ", this.QCLots);

        public string TestFormatted => string.Join("; ", this.Tests);

        /// <summary>
        /// Unlike the other formatted values, this one is stored and must be set by the caller.
        /// </summary>
        public string ActiveFormatted { get; set; }

        /// <summary>
        /// Gives the enum member's name in upper case, or null when Level holds a value the enum
        /// does not define.
        /// </summary>
        public string LevelFormatted => global::System.Enum.GetName(typeof(QCLevel), Level)?.ToUpperInvariant();

        public string TypeFormatted => global::System.Enum.GetName(typeof(QCResultType), Type)?.ToUpperInvariant();

        #endregion
    }
}
