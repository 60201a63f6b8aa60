/*
 * Pairs QC control data with its list of QC results.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

namespace MIVITIX.Core.DataTransferObjects.QC.QCControls
{
    public class QCControlResultDTO : QCControlDTO
    {
        public IEnumerable<QCResultDTO> Results { get; set; }
    }
}
