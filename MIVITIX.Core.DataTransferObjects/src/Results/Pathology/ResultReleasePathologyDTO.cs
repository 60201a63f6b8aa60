using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class ResultReleasePathologyDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultReleaseDTO" />
    public class ResultReleasePathologyDTO:ResultReleaseDTO
    {
        /// <summary>
        /// Gets or sets the reference range.
        /// </summary>
        /// <value>The reference range.</value>
        public string ReferenceRange { get; set; }

        /// <summary>
        /// Gets or sets the measuring unit.
        /// </summary>
        /// <value>The measuring unit.</value>
        public string MeasuringUnit { get; set; }

        /// <summary>
        /// Gets or sets the clinical range comment.
        /// </summary>
        /// <value>The clinical range comment.</value>
        public string ClinicalRangeComment { get; set; }

        /// <summary>
        /// Gets or sets the result scale.
        /// </summary>
        /// <value>The result scale.</value>
        public int ResultScale { get; set; }

        /// <summary>
        /// Gets or sets the valid run.
        /// </summary>
        /// <value>The valid run.</value>
        public TestRunDTO ValidRun { get; set; }

    }
}
