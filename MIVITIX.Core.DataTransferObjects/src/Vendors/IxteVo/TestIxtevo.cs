using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    /// <summary>
    /// Test line on a IxteVo order, with its placer order number and an optional physician.
    /// </summary>
    public class TestIxtevo : LISDTO
    {
        public int TestId { get; set; }
        public string PlacerOrderNumber { get; set; }
        public int? PhysicianId { get; set; }
        public string Comments { get; set; }
        public TestStatus Status { get; set; }
    }
}
