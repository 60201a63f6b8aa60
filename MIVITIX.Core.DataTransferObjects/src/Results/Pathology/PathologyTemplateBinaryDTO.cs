namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class PathologyTemplateBinaryDTO.
    /// </summary>
    public class PathologyTemplateBinaryDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the templates.
        /// </summary>
        /// <value>The templates.</value>
        public byte[] Templates { get; set; }
    }
}
