using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace App.Billing
{
    internal partial class ReportTransmitter
    {
        /// <summary>
        /// A picked destination as the entity the transmission rows use (as OrderResultGridConfigurator does):
        /// stored destinations are looked up again by id when the transmissions are built; the type and e-mail or
        /// fax number serve a destination typed in by hand (id 0).
        /// </summary>
        private static Destination ToDestination(DestinationDTO destination)
        {
            return new Destination
            {
                Id = destination.Id,
                Code = destination.Code,
                DestinationName = destination.DestinationName,
                Type = destination.DestinationType,
                Email = destination.Email,
                Fax = destination.Fax
            };
        }
    }
}
