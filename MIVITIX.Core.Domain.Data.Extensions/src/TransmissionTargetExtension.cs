/*
 * Resolves a transmission target's destination type and value from the linked Destination, and
 * falls back to the target's own stored fields when no Destination is set.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TransmissionTargetExtension
    {
        public static DestinationType GetDestinationType(this TransmissionTarget self)
        {
            return self.Destination == null ? self.DestinationType : self.Destination.Type;
        }

        public static string GetDestinationValue(this TransmissionTarget self)
        {
            return self.Destination == null ? self.DestinationValue : self.Destination.GetValue();
        }
    }
}
