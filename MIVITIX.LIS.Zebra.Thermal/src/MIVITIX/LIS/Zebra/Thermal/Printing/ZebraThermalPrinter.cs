/*
 * Holds printer connection settings and routes label print jobs through one shared bus to a print
 * handler that can be swapped. ZebraBus.Default creates the bus with a ZebraPrintHandler on first
 * read and returns that same instance afterwards. SetPrinterHandler replaces the handler used by
 * every later send on that instance. SendPrintJobs sends labels in sequence order, while
 * ZebraPrintJob only groups a connection, settings and labels.
 */
using System.Collections.Generic;
using System.Linq;
using Support;

namespace MIVITIX.LIS.Zebra.Thermal.Printing
{
  public class ZebraPrinterConnection
  {
    public CommunicationType CommunicationType { get; set; }
    public ProgrammingLanguage ProgrammingLanguage { get; set; }
    public int Dpi { get; set; }
    public bool UseDefaultPrinter { get; set; }
    public string PrinterName { get; set; }
    public string ParallelPortName { get; set; }
    public string SerialPortName { get; set; }
    /// <summary>
    /// A null serial or network value is not copied by ConvertPrinterSettings, so the printer
    /// library's own setting stays in effect.
    /// </summary>
    public int? SerialPortBaudRate { get; set; }
    public int? SerialPortDataBits { get; set; }
    public System.IO.Ports.Handshake? SerialPortFlowControl { get; set; }
    public System.IO.Ports.Parity? SerialPortParity { get; set; }
    public System.IO.Ports.StopBits? SerialPortStopBits { get; set; }
    public string NetworkIpAddress { get; set; }
    public int? NetworkPort { get; set; }
    public int? NetworkTimeout { get; set; }
  }

  public class ZebraBus
  {
    static ZebraBus Item;
    IZebraPrintHandler PrintHandler;
    ZebraBus(IZebraPrintHandler handler)
    {
      PrintHandler = handler;
    }
    public static ZebraBus Default
    {
      // The ?? assignment builds the instance only while Item is null, so every later read returns
      // the same bus.
      get { return Item ?? (Item = new ZebraBus(new ZebraPrintHandler())); }
    }

    public void SetPrinterHandler(IZebraPrintHandler handler)
    { PrintHandler = handler; }
    /// <summary>
    /// Sends a print job to a zebra thermal label printer via USB, Parallel, Serial or Network
    /// </summary>
    /// <param name="zebralabel">An instance of Zebra label containing the printable data</param>
    /// <param name="connection">The communication settings e.g. Port frequency</param>
    /// <returns>true if printing was successful</returns>
    public bool SendPrintJob<T>(ZebraLabel<T> zebralabel, 
      ZebraPrinterConnection connection,
      ZebraPrintSettings settings)
    {
      return PrintHandler.SendPrintJob(zebralabel, connection, settings);
    }

    public bool SendPrintJobs<T>(IEnumerable<ZebraLabel<T>> zebralabels,
      ZebraPrinterConnection connection,
      ZebraPrintSettings settings)
    {
      // Because && short-circuits, labels after the first failure are not sent. For labels A, B
      // and C where B fails, A and B are sent, C is skipped, and the result is false. An empty
      // sequence returns true.
      return zebralabels.Aggregate(true, (cur, lbl) => cur && SendPrintJob(lbl, connection, settings));
    }
  }

  public class ZebraPrintJob<T>
  {
    public ZebraPrinterConnection Connection { get; set; }
    public ZebraPrintSettings Settings { get; set; }
    public IEnumerable<ZebraLabel<T>> Labels { get; set; }
  }
}
