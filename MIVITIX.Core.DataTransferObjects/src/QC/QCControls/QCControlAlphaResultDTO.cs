/*
 * Extends QC control data with the control's alpha results, so one object carries both.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

namespace MIVITIX.Core.DataTransferObjects.QC.QCControls
{
    public class QCControlAlphaResultDTO : QCControlDTO
    {
        #region Properties

        public IEnumerable<QCAlphaResultDTO> Results { get; set; }

        #endregion
    }
}
