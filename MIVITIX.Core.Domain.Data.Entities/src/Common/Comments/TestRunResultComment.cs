using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    /// <summary>
    /// Result comment on a test run, ordered by Sort and placed into a pathology report where Key
    /// appears.
    /// </summary>
    public class TestRunResultComment : LISEntity
    {
        /// <summary>
        /// ReportName is limited to 100 characters.
        /// </summary>
        [MaxLength(100)]
        public string ReportName { get; set; }

        public string ResultComment { get; set; }

        public int TestRunId { get; set; }

        ///<summary>
        /// Relationship with TestRun
        /// </summary>
        public virtual TestRun TestRun { get; set; }

        ///<summary>
        /// Display or Sort
        /// </summary>
        public int Sort { get; set; }

        ///<summary>
        /// Key to search and replace on Pathology Report
        /// </summary>
        [MaxLength(100)]
        public string Key { get; set; }

        public bool IsProtected { get; set; }

        /// <summary>
        /// Deleted flags a comment as removed while keeping the row.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Status records the pathology report state this comment belongs to.
        /// </summary>
        public PathologyReportStatus Status { get; set; }
    }
}
