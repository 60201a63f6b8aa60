using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    #region Usings

    using global::System;

    #endregion

    /// <summary>
    /// Target usado en un envío.
    /// </summary>
    public class TransmissionTarget : LISEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TransmissionTarget"/> class.
        /// </summary>
        /// <param name="destination">
        /// Destination.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// destination is null.
        /// </exception>
        public TransmissionTarget(Destination destination)
        {
            // With this constructor the target refers to a stored Destination. DestinationValue is
            // set to empty rather than null.
            if (destination == null)
                throw new ArgumentNullException("destination");
            this.Destination = destination;
            this.DestinationValue = string.Empty;
        }

        /// <summary>
        /// Ad-hoc target given as a type and a raw value, with no Destination record. The value is
        /// not checked and may be null.
        /// </summary>
        public TransmissionTarget(DestinationType type, string value)
        {
            this.DestinationType = type;
            this.DestinationValue = value;
        }

        /// <summary>
        /// Used for loading from storage. The default DestinationValue is an empty string.
        /// </summary>
        protected TransmissionTarget()
        {
            DestinationValue = string.Empty;
        }

        #endregion


        /// <summary>
        /// Tipo de destino.
        /// </summary>
        public DestinationType DestinationType { get; set; }

        /// <summary>
        /// Valor de destino.
        /// </summary>
        public string DestinationValue { get; set; }

        /// <summary>
        /// Destino.
        /// </summary>
        public virtual Destination Destination { get; set; }

        
    }
}
