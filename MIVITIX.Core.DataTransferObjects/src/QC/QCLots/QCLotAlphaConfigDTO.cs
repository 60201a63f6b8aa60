/*
 * Groups the alpha results configured for the lot with id LotId.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.QC.QCLots
{
    public class QCLotAlphaConfigDTO : LISDTO
    {
        public int LotId { get; set; }

        public IEnumerable<AlphaResultDTO> AlphaResults { get; set; }
    }
}
