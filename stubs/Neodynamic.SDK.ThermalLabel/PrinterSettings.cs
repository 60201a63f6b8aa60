// Stand-in for Neodynamic.SDK.Printing.PrinterSettings and Communication (ThermalLabel SDK): where and how a print job
// reaches the printer.
using System.IO.Ports;
using System.Net;

namespace Neodynamic.SDK.Printing
{
    public class PrinterSettings
    {
        public bool UseDefaultPrinter { get; set; }

        public ProgrammingLanguage ProgrammingLanguage { get; set; }

        public int Dpi { get; set; }

        public string PrinterName { get; set; }

        public Communication Communication { get; } = new Communication();
    }

    public class Communication
    {
        public string ParallelPortName { get; set; }

        public string SerialPortName { get; set; }

        public int SerialPortBaudRate { get; set; }

        public int SerialPortDataBits { get; set; }

        public Handshake SerialPortFlowControl { get; set; }

        public Parity SerialPortParity { get; set; }

        public StopBits SerialPortStopBits { get; set; }

        public IPAddress NetworkIPAddress { get; set; }

        public int NetworkPort { get; set; }

        public int NetworkTimeout { get; set; }
    }
}
