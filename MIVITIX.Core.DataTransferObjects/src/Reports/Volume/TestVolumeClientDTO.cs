/*
 * Adds a client and that client's own total to a test volume row.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume
{
    public class TestVolumeClientDTO : TestVolumeDTO
    {
        public ClientDTO Client { get; set; }
        public int TotalByClient { get; set; }
    }
}
