/*
 * The exporter the factory uses by default. Each call gets the label's ThermalLabel, maps the
 * settings' enums onto the SDK enums by name, and renders with a new SDK PrintJob into a memory
 * stream whose bytes are returned.
 */
using System.IO;
using MIVITIX.LIS.Zebra.Thermal.Exporting;
namespace Support
{
    internal class DefaultZebraExporter : MIVITIX.LIS.Zebra.Thermal.Exporting.IZebraExporter
    {
        public DefaultZebraExporter()
        {
        }

        public byte[] ExportToPdf<T>(MIVITIX.LIS.Zebra.Thermal.ZebraLabel<T> zLabel, MIVITIX.LIS.Zebra.Thermal.Exporting.ZebraPdfSettings settings)
        {
            // Each call creates its own job, and the job is disposed when the method returns.
            using (Neodynamic.SDK.Printing.PrintJob job = new Neodynamic.SDK.Printing.PrintJob())
            {
                Neodynamic.SDK.Printing.ThermalLabel label = zLabel.GetThermalLabel();
                // EnumParser throws ArgumentException if the SDK has no member with this name.
                job.PrintOrientation = EnumParser.ParseEnum<Neodynamic.SDK.Printing.PrintOrientation>(settings.Orientation);
                using (MemoryStream output = new MemoryStream())
                {
                    job.ExportToPdf(label, output, settings.Dpi, settings.OutputQuality);
                    // ToArray copies the rendered bytes out before the stream is disposed.
                    return output.ToArray();
                }
            }
        }

        public byte[] ExportToImage<T>(MIVITIX.LIS.Zebra.Thermal.ZebraLabel<T> zLabel, MIVITIX.LIS.Zebra.Thermal.Exporting.ZebraImageSettings settings)
        {
            using (Neodynamic.SDK.Printing.PrintJob job = new Neodynamic.SDK.Printing.PrintJob())
            {
                // All three enums are mapped before anything is rendered, so an unmappable value
                // fails before the label is fetched.
                Neodynamic.SDK.Printing.ImageFormat imageFormat = EnumParser.ParseEnum<Neodynamic.SDK.Printing.ImageFormat>(settings.ImageFormat);
                Neodynamic.SDK.Printing.PixelFormat pixelFormat = EnumParser.ParseEnum<Neodynamic.SDK.Printing.PixelFormat>(settings.PixelFormat);
                Neodynamic.SDK.Printing.TiffCompression tiffCompression = EnumParser.ParseEnum<Neodynamic.SDK.Printing.TiffCompression>(settings.TiffCompression);
                // JPEG quality and TIFF compression are both passed whatever format was chosen;
                // the SDK decides which one applies.
                Neodynamic.SDK.Printing.ImageSettings imageSettings = new Neodynamic.SDK.Printing.ImageSettings(imageFormat) { JpegQualityLevel = settings.JpegQualityLevel, PixelFormat = pixelFormat, TiffCompression = tiffCompression };
                Neodynamic.SDK.Printing.ThermalLabel label = zLabel.GetThermalLabel();
                job.PrintOrientation = EnumParser.ParseEnum<Neodynamic.SDK.Printing.PrintOrientation>(settings.Orientation);
                using (MemoryStream output = new MemoryStream())
                {
                    job.ExportToImage(label, output, imageSettings, settings.Dpi);
                    return output.ToArray();
                }
            }
        }
    }
}
