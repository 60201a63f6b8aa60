namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class PathologyPrefixDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Pathology.LISDTO" />
    public class PathologyPrefixDTO: LISDTO
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the test count.
        /// </summary>
        /// <value>The test count.</value>
        public int TestCount { get; set; }
    }
}
