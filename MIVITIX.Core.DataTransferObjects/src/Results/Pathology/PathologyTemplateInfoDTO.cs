namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class PathologyTemplateInfoDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Pathology.LISDTO" />
    public class PathologyTemplateInfoDTO: LISDTO
    {
        /// <summary>
        /// Gets or sets the report comment.
        /// </summary>
        /// <value>The report comment.</value>
        public string ReportComment { get; set; }
        /// <summary>
        /// Gets or sets the ordering physician.
        /// </summary>
        /// <value>The ordering physician.</value>
        public string OrderingPhysician { get; set; }
    }
}
