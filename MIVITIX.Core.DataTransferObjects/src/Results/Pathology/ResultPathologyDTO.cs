using MIVITIX.Core.DataTransferObjects.Common.Comments;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class ResultPathologyDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultDTO" />
    public class ResultPathologyDTO:ResultDTO
    {
        /// <summary>
        /// Gets or sets the reports.
        /// </summary>
        /// <value>The reports.</value>
        public List<TestRunResultCommentDTO> Reports { get; set; }
        /// <summary>
        /// Gets a value indicating whether this <see cref="ResultPathologyDTO"/> has result.
        /// </summary>
        /// <value><c>true</c> if has result; otherwise, <c>false</c>.</value>
        public bool HasResult => this.Reports!=null && this.Reports.Any();
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ResultPathologyDTO"/> is pending.
        /// </summary>
        /// <value><c>true</c> if pending; otherwise, <c>false</c>.</value>
        public bool StillPending { get; set; }

        /// <summary>
        ///     Gets the current valid run
        /// </summary>
        /// <value>The valid run.</value>
        public TestRunDTO ValidRun => this.Runs.SingleOrDefault(x => x.IsTheOne);
    }
}
