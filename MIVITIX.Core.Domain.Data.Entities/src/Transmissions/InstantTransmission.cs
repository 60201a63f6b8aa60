/*
 * Transmission subtype whose public constructor hands the target to the base constructor and marks
 * Type as an instant transmission.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    public class InstantTransmission : Transmission
    {
        public InstantTransmission(TransmissionTarget target)
            : base(target)
        {
            Type = TransmissionType.InstantTransmission;
        }

        protected InstantTransmission()
        { }
    }
}
