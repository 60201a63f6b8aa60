/*
 * Shared enums for printing and export, plus the print-handler contract. EnumParser maps the
 * image, pixel, TIFF and orientation enums onto the SDK enums by name, so each member name must
 * exist there, ignoring case.
 */
namespace MIVITIX.LIS.Zebra.Thermal.Printing
{
    public enum CommunicationType
    {
        USB,

        Serial,

        Parallel,

        Network,

        PrinterDriver,

        Stream,

        None,
    }

    public interface IZebraPrintHandler
    {
        bool SendPrintJob<T>(ZebraLabel<T> label, ZebraPrinterConnection connection, ZebraPrintSettings settings);
    }

    public enum ImageFormat
    {
        Bmp,

        Gif,

        Jpeg,

        Png,

        Tiff,
    }

    public enum PixelFormat
    {
        BGR24,

        BGR32,

        BGRA32,

        PBGRA32,

        Monochrome,

        CMYK32,
    }

    /// <summary>
    /// A name the SDK orientation enum lacks makes export throw ArgumentException.
    /// </summary>
    public enum PrintOrientation
    {
        Portrait,

        Portrait180,

        Landscape270,

        Landscape90,
    }

    public enum ProgrammingLanguage
    {
        ZPL,

        EPL,
    }

    public enum TiffCompression
    {
        None,

        CCITT3,

        CCITT4,

        LZW,

        RLE,

        ZIP,
    }
}
