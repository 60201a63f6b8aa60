/*
 * Target of a transmission: an optional destination id, its value and destination type.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Transmissions
{
    public class TransmissionTargetDTO : LISDTO
    {
        public int? Destination { get; set; }
        public string DestinationValue { get; set; }
        public DestinationType DestinationType { get; set; }
    }
}
