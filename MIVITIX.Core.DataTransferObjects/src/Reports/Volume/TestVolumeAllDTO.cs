/*
 * Extends the test volume row with the test's code, test type, result type and the decimal scale
 * that the numeric range formatter reads.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume
{
    public class TestVolumeAllDTO : TestVolumeDTO
    {
        public string Code { get; set; }
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
        public int ResultScale { get; set; }
    }
}
