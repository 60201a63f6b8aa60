/*
 * A contract for rendering a label into PDF bytes or image bytes under the given settings.
 */
namespace MIVITIX.LIS.Zebra.Thermal.Exporting
{
    public interface IZebraExporter
    {
        byte[] ExportToPdf<T>(ZebraLabel<T> zLabel, ZebraPdfSettings settings);

        byte[] ExportToImage<T>(ZebraLabel<T> zLabel, ZebraImageSettings settings);
    }
}
