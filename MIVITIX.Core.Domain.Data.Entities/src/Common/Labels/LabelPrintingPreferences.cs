/*
 * Holds one set of label printing settings: resolution, orientation, printer, how many labels to
 * print, and connection details for a parallel, serial or network link. The serial and network
 * values are nullable, so a record that uses another link type can leave them unset.
 */
using System.ComponentModel.DataAnnotations;
using System.IO.Ports;
using System.Net;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Labels
{
    public class LabelPrintingPreferences : LISEntity
    {
        public LabelPrintingPreferences()
        {
            NetworkIpAddress = IPAddress.None.ToString();
        }

        public double Dpi { get; set; }

        public string PrintOrientation { get; set; }

        [MaxLength(250)]
        public string PreferredPrinter { get; set; }

        public string ParallelPortName { get; set; }

        public string SerialPortName { get; set; }

        public int? SerialDataBits { get; set; }

        public StopBits? SerialStopBits { get; set; }

        public int? SerialBaudRate { get; set; }

        public Parity? SerialParity { get; set; }

        public Handshake? SerialFlowControl { get; set; }

        public int SpecimenLabels { get; set; }

        public int ExtraLabels { get; set; }

        public string ProgrammingLanguage { get; set; }

        public string CommunicationType { get; set; }

        public string NetworkIpAddress { get; set; }

        public int? NetworkPort { get; set; }

        public int? NetworkTimeout { get; set; }
    }
}
