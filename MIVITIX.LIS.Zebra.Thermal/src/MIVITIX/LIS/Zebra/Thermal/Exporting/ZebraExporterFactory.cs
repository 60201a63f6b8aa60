/*
 * A static front for label export: every call goes to one shared exporter, which is created lazily
 * as DefaultZebraExporter unless SetInstance supplied another.
 */
using Support;
namespace MIVITIX.LIS.Zebra.Thermal.Exporting
{
    public class ZebraExporterFactory
    {
        private static IZebraExporter exporter;

        public ZebraExporterFactory()
        {
        }

        private static IZebraExporter Exporter
        {
            get
            {
                // The field is read into a local so the null check and the return use the same
                // reference.
                IZebraExporter current = exporter;
                if (current == null)
                {
                    current = new DefaultZebraExporter();
                    exporter = current;
                }

                return current;
            }
        }

        /// <summary>
        /// Passing null makes the next export create a new default exporter.
        /// </summary>
        public static void SetInstance(IZebraExporter instance)
        {
            exporter = instance;
        }

        public static byte[] ExportToPdf<T>(ZebraLabel<T> zLabel, ZebraPdfSettings settings)
        {
            return Exporter.ExportToPdf<T>(zLabel, settings);
        }

        public static byte[] ExportToImage<T>(ZebraLabel<T> zLabel, ZebraImageSettings settings)
        {
            return Exporter.ExportToImage<T>(zLabel, settings);
        }
    }
}
