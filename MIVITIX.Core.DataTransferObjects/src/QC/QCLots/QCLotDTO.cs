/*
 * Describes a QC lot with its alpha or numeric expected results and the controls it belongs to,
 * and builds display text from them. QCControls starts empty in the constructor, but AlphaResults
 * and NumericResults do not, so the expected-result texts return an empty string when those are
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCLots
{
    public class QCLotDTO : LISDTO
    {
        #region Member Variables

        public QCLotDTO()
        {
            this.QCControls = Enumerable.Empty<string>();
        }

        #endregion

        #region Properties

        public string Code { get; set; }

        public string Name { get; set; }

        public string LotNumber { get; set; }

        public QCLotType QCLotType { get; set; }

        public IEnumerable<AlphaResultDTO> AlphaResults { get; set; }

        public IEnumerable<NumericResultDTO> NumericResults { get; set; }

        public IEnumerable<string> QCControls { get; set; }

        public string QCControlFormatted => string.Join("; ", this.QCControls);

        public DateTime? EffectiveDate { get; set; }

        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// Lists only active, expected entries as the result followed by its flag in braces, so
        /// result R with flag F gives "R {F}"; entries are joined with "; ".
        /// </summary>
        public string AlphaExpectedResult => AlphaResults == null ? string.Empty : string.Join("; ", AlphaResults.Where(a => a.IsExpected && a.Active).Select(m => $"{m.Result} {{{m.Flag}}}"));

        /// <summary>
        /// Alpha lots use AlphaExpectedResult; every other lot type joins the range text of each
        /// active numeric entry.
        /// </summary>
        public string ExpectedResult => QCLotType == QCLotType.Alpha ? AlphaExpectedResult :
                NumericResults == null ? string.Empty : string.Join("; ", NumericResults.Where(t=>t.Active).Select(n => n.ExpectedResult));
        #endregion
    }
}
