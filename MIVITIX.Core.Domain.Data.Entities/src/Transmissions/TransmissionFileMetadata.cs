using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    #region Usings

    #endregion

    /// <summary>
    /// Metadata for transmission files in document service.
    /// </summary>
    public abstract class TransmissionFileMetadata : LISEntity
    {
        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        public DocumentServiceProvider Provider { get; set; }

        /// <summary>
        /// Gets or sets the transmission id.
        /// </summary>
        public int TransmissionId { get; set; }

        /// <summary>
        /// Required owning transmission. Subclasses decide where the file lives.
        /// </summary>
        public virtual Transmission Transmission { get; set; }
    }
}
