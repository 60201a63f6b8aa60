using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    #region Usings

    using global::System;
    using global::System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

    #endregion

    /// <summary>
    /// Envio de un reporte o resultado.
    /// </summary>
    public abstract class Transmission : LISEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Transmission"/> class.
        /// </summary>
        /// <param name="target">
        /// Target where the transmission will be sent.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// target is null.
        /// </exception>
        protected Transmission(TransmissionTarget target)
        {
            // A null target is rejected before anything is assigned, so a half-built object is
            // never left behind.
            if (target == null)
                throw new ArgumentNullException("target");
            this.Target = target;
            // A new id is made only on this path. The parameterless constructor keeps the stored
            // value, or Guid.Empty for a new object.
            this.CorrelationId = Guid.NewGuid();
            // Both constructors start at Created with an empty, non-null ExtendedStatus.
            Status = TransmissionStatus.Created;
            ExtendedStatus = string.Empty;
        }

        /// <summary>
        /// Used for loading from storage. The stored values then overwrite these defaults.
        /// </summary>
        protected Transmission()
        {
            Status = TransmissionStatus.Created;
            ExtendedStatus = string.Empty;
        }

        #endregion

        public string FileId { get; set; }

        /// <summary>
        /// The setter is protected, so only subclasses fix the type, each in its own constructor.
        /// </summary>
        public TransmissionType Type { get;  protected set; }
        public Guid CorrelationId { get; protected set; }

        /// <summary>
        /// Gets or sets the scope.
        /// </summary>
        public TransmissionScope Scope { get; set; }

        /// <summary>
        /// Not set by any constructor. It stays at DateTime.MinValue unless the caller assigns it.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public TransmissionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the extended status.
        /// </summary>
        public string ExtendedStatus { get; set; }

        /// <summary>
        /// Gets or sets the last send attempt date.
        /// </summary>
        public DateTime? LastSendAttemptDate { get; set; }

        /// <summary>
        /// Gets or sets the transmission retry count.
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// Transmission's target.
        /// </summary>
        public virtual TransmissionTarget Target { get; set; }

        /// <summary>
        /// Gets or sets the current page for web integration
        /// </summary>
        public int? CurrentPage { get; set; }

        /// <summary>
        /// Gets or sets the page count for web integration
        /// </summary>
        public int? Pages { get; set; }

        /// <summary>
        /// Clients tied to this transmission, separate from the single Target.
        /// </summary>
        public virtual ICollection<Client> Clients { get; set; }

        /// <summary>
        /// Shared folder or google drive metadata
        /// </summary>
        public virtual ICollection<TransmissionFileMetadata> FileMetadata { get; set; }

        #region LisOnline

        /// <summary>
        /// Gets or sets the first name of the LisOnline person who began this transmission.
        /// </summary>
        public string LisOnlineSenderFirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name of the LisOnline person who began this transmission.
        /// </summary>
        public string LisOnlineSenderLastName { get; set; }

        /// <summary>
        /// Gets or sets the email of the LisOnline person who began this transmission.
        /// </summary>
        public string LisOnlineSenderEmail { get; set; }

        #endregion
    }
}
