/*
 * Turns a label, connection and print settings into a printer-library print job and runs it.
 * SendPrintJob returns false when any argument is null or printing throws, and true otherwise,
 * even when nothing is printed. ConvertPrinterSettings maps the communication type to library
 * fields and copies optional serial and network values only when they are set.
 */
using System;
using System.Threading.Tasks;
using Neodynamic.SDK.Printing;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;

namespace Support
{
  class ZebraPrintHandler : IZebraPrintHandler
  {
    public bool SendPrintJob<T>(ZebraLabel<T> label, ZebraPrinterConnection connection, ZebraPrintSettings settings)
    {
      if(label == null || connection == null || settings == null)
      {
        return false;
      }
      // This call is made before the try block, so an exception from building the settings is not
      // turned into false.
      var printersettings = ConvertPrinterSettings(connection);
      try
      {
        // The copy count is looked up by label.Type. A missing dictionary or key gives 0.
        var configuredReplicates = settings.Replicates == null || !settings.Replicates.ContainsKey(label.Type) ? 0 : settings.Replicates[label.Type];
        var replicates = configuredReplicates;
        // With a count of zero or less, no job is sent and the method still returns true.
        if (replicates > 0)
        {
          // The using block disposes the job once Print returns or throws.
          using (var printJob = new PrintJob(printersettings))
          {
            printJob.ThermalLabel = label.GetThermalLabel();
            printJob.PrintOrientation = EnumParser.ParseEnum<Neodynamic.SDK.Printing.PrintOrientation>(settings.Orientation);
            // Total copies are the label's own count times the configured count, so 2 × 3 prints
            // 6.
            printJob.Replicates = label.Replicates * replicates;
            printJob.Print();
          }
        }
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    private static PrinterSettings ConvertPrinterSettings(ZebraPrinterConnection connectionsettings)
    {
      var printersettings = new PrinterSettings
      {
        UseDefaultPrinter = connectionsettings.UseDefaultPrinter,
        ProgrammingLanguage = EnumParser.ParseEnum<Neodynamic.SDK.Printing.ProgrammingLanguage>(connectionsettings.ProgrammingLanguage),
        Dpi = connectionsettings.Dpi
      };
      // A communication type not listed here keeps only the default-printer, language and dpi
      // values.
      switch (connectionsettings.CommunicationType)
      {
        case MIVITIX.LIS.Zebra.Thermal.Printing.CommunicationType.USB:
          printersettings.PrinterName = connectionsettings.PrinterName;
          break;
        case MIVITIX.LIS.Zebra.Thermal.Printing.CommunicationType.Parallel:
          printersettings.Communication.ParallelPortName =
            connectionsettings.ParallelPortName;
          break;
        case MIVITIX.LIS.Zebra.Thermal.Printing.CommunicationType.Serial:
          printersettings.Communication.SerialPortName =
            connectionsettings.SerialPortName;
          if (connectionsettings.SerialPortBaudRate.HasValue)
            printersettings.Communication.SerialPortBaudRate = connectionsettings.SerialPortBaudRate.Value;
          if (connectionsettings.SerialPortDataBits.HasValue)
            printersettings.Communication.SerialPortDataBits = connectionsettings.SerialPortDataBits.Value;
          if (connectionsettings.SerialPortFlowControl.HasValue)
            printersettings.Communication.SerialPortFlowControl = connectionsettings.SerialPortFlowControl.Value;
          if (connectionsettings.SerialPortParity.HasValue)
            printersettings.Communication.SerialPortParity = connectionsettings.SerialPortParity.Value;
          if (connectionsettings.SerialPortStopBits.HasValue)
            printersettings.Communication.SerialPortStopBits = connectionsettings.SerialPortStopBits.Value;
          break;
        case MIVITIX.LIS.Zebra.Thermal.Printing.CommunicationType.Network:
          // IPAddress.None stays in place if Parse throws, for example on null or non-numeric
          // text.
          var ipaddress = System.Net.IPAddress.None;
          try
          { ipaddress = System.Net.IPAddress.Parse(connectionsettings.NetworkIpAddress); }
          catch (Exception)
          {}
          // Text that is not an IP address, such as a host name, is passed on as the printer name
          // instead.
          if (ipaddress != System.Net.IPAddress.None)
          {
            printersettings.Communication.NetworkIPAddress = ipaddress;
          }
          else
          {
            printersettings.PrinterName = connectionsettings.NetworkIpAddress;
          }
          // The port and timeout are set only when they have a value, so the library defaults
          // apply otherwise.
          if (connectionsettings.NetworkPort.HasValue) 
          { printersettings.Communication.NetworkPort = connectionsettings.NetworkPort.Value; }
          if (connectionsettings.NetworkTimeout.HasValue) 
          { printersettings.Communication.NetworkTimeout = connectionsettings.NetworkTimeout.Value; }
          break;
      }
      return printersettings;
    }
  }

}
