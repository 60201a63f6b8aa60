/*
 * Per-test state record: id and code, result type, body fluid type, run count, status, a rerun
 * flag and a clinical range comment.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestInterfaceDTO : LISDTO
    {
        /// <summary>
        /// TestId is separate from the Id inherited from LISDTO; nothing here relates the two.
        /// </summary>
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public ResultType ResultType { get; set; }
        public int RunsCount { get; set; }
        public TestStatus Status { get; set; }
        public bool MarkedForRerun { get; set; }
        public string ClinicalRangeComment { get; set; }
        public BodyFluidType BodyFluidType { get; set; }
    }
}
