using System.Collections.Generic;
using System.Linq;
using LIS.Express.Controls.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;

namespace LIS.Express.Controls.ExpressSingleDestinationPicker
{
    /// <summary>
    /// The destination picker of the transmit screens (ReportTransmitter, OrderResultGrid, OrderResultGridConfigurator):
    /// the multiple picker's header and grid, read back as a snapshot of the chosen destinations.
    /// </summary>
    public class ExpressSingleDestinationPicker : ExpressMultipleDestinationPicker
    {
        public IEnumerable<DestinationDTO> GetDestinations() => SelectedDestinations.ToList();
    }
}
