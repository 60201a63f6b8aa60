/*
 * One result comment on a test run, carrying its report name, status, sort order, key and
 * protection and deletion flags.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {
    public class TestRunResultCommentDTO : LISDTO {
        public string ReportName { get; set; }
        public string ResultComment { get; set; }
        public PathologyReportStatus Status { get; set; }
        public int TestRunId { get; set; }
        /// <summary>
        /// An ordering value that lets several comments on the same TestRunId be shown in a fixed
        /// sequence.
        /// </summary>
        public int Sort { get; set; }
        public string Key { get; set; }
        public bool IsProtected { get; set; }
        public bool Deleted { get; set; }
    }
}
