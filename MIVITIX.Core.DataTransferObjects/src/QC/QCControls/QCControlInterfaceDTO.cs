/*
 * Groups a control's code with its instruments, test ids and full lot objects; no collection here
 * is started by a constructor, so each may be null.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

namespace MIVITIX.Core.DataTransferObjects.QC.QCControls
{
    public class QcControlInterfaceDTO : LISDTO
    {
        public string Code { get; set; }

        public IEnumerable<QCControlInstrumentDTO> Instruments { get; set; }

        public IEnumerable<int> TestsIds { get; set; }

        public IEnumerable<QCLotDTO> Lots { get; set; }
    }
}
