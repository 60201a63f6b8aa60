namespace MIVITIX.Core.DataTransferObjects.Results.Standard
{
    /// <summary>
    /// Class ResultHistoryStandardDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO" />
    public class ResultHistoryStandardDTO : ResultHistoryDTO
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        public string Result { get; set; }

        /// <summary>
        /// Gets or sets the flag.
        /// </summary>
        /// <value>The flag.</value>
        public string Flag { get; set; }

        /// <summary>
        /// Gets or sets the units.
        /// </summary>
        /// <value>The units.</value>
        public string Units { get; set; }


    }
}
