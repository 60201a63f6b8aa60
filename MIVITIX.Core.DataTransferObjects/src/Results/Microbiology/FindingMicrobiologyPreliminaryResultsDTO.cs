using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Class FindingMicrobiologyPreliminaryResultsDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Microbiology.LISDTO" />
    public class FindingMicrobiologyPreliminaryResultsDTO: LISDTO
    {
        /// <summary>
        /// Gets or sets the culture quantity identifier.
        /// </summary>
        /// <value>The culture quantity identifier.</value>
        public int? CultureQuantityId { get; set; }

        /// <summary>
        /// Gets or sets the name of the culture quantity.
        /// </summary>
        /// <value>The name of the culture quantity.</value>
        public string CultureQuantityName { get; set; }

        /// <summary>
        /// Gets or sets the finding.
        /// </summary>
        /// <value>The finding.</value>
        public FindingDTO Finding { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has comment.
        /// </summary>
        /// <value><c>true</c> if this instance has comment; otherwise, <c>false</c>.</value>
        public bool HasComment { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Null or any other type is never equal.
            var dto = obj as FindingMicrobiologyPreliminaryResultsDTO;
            if (dto == null)
            {
                return false;
            }

            // Equality uses the culture quantity id, finding id and comments. Both Finding objects
            // must be non-null for the id comparison to work. HasComment and CultureQuantityName
            // are ignored.
            return this.CultureQuantityId == dto.CultureQuantityId && this.Finding.Id == dto.Finding.Id && string.CompareOrdinal(this.Comments, dto.Comments) == 0;
        }
    }
}
