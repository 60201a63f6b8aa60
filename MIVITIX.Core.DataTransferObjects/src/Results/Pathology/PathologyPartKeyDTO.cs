using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class PathologyPartKeyDTO.
    /// </summary>
    public class PathologyPartKeyDTO
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PathologyPartKeyDTO"/> class.
        /// </summary>
        /// <param name="partId">The part identifier.</param>
        /// <param name="imageIds">The image ids.</param>
        public PathologyPartKeyDTO(int partId, IEnumerable<int> imageIds)
        {
            // Stores the id and the image-id sequence exactly as given; the sequence is neither
            // copied nor checked for null.
            this.PartId = partId;
            this.ImageIds = imageIds;
        }

        /// <summary>
        /// Gets the part identifier.
        /// </summary>
        /// <value>The part identifier.</value>
        public int PartId { get; }

        /// <summary>
        /// Gets the image ids.
        /// </summary>
        /// <value>The image ids.</value>
        public IEnumerable<int> ImageIds { get; }
    }
}
