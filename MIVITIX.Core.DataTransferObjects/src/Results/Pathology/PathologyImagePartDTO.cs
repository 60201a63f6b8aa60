namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class PathologyImagePartDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Pathology.LISDTO" />
    public class PathologyImagePartDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the pathology part identifier.
        /// </summary>
        /// <value>The pathology part identifier.</value>
        public int PathologyPartId { get; set; }
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public byte[] Image { get; set; }
        /// <summary>
        /// Gets or sets the thumbnail.
        /// </summary>
        /// <value>The thumbnail.</value>
        public byte[] Thumbnail { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [image added].
        /// </summary>
        /// <value><c>true</c> if [image added]; otherwise, <c>false</c>.</value>
        public bool ImageAdded { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PathologyImagePartDTO"/> is selected.
        /// </summary>
        /// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
        public bool Selected { get; set; }
    }
}
