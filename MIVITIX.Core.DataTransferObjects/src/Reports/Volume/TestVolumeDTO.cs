/*
 * Base row for test volume reports, holding a test's id, name and total.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.Volume
{
    public class TestVolumeDTO : LISDTO
    {
        public int TestId { get; set; }
        public string TestName { get; set; }
        public int Total { get; set; }
    }
}
