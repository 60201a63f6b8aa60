/*
 * Immutable PDF export options. The Builder takes DPI and output quality up front and lets the
 * orientation change, and Build passes all three to the private constructor.
 */
using MIVITIX.LIS.Zebra.Thermal.Printing;
namespace MIVITIX.LIS.Zebra.Thermal.Exporting
{
    public class ZebraPdfSettings : ZebraSettings
    {
        private int outputQuality;

        private ZebraPdfSettings(PrintOrientation orientation, int dpi, int outputQuality)
            : base(orientation, dpi)
        {
            OutputQuality = outputQuality;
        }

        /// <summary>
        /// DefaultZebraExporter passes this value unchanged to the SDK PDF export together with
        /// Dpi; no range is enforced here.
        /// </summary>
        public int OutputQuality
        {
            get
            {
                return this.outputQuality;
            }

            private set
            {
                this.outputQuality = value;
            }
        }

        public class Builder : IBuilder<ZebraPdfSettings>
        {
            private readonly int dpi;
            private readonly int quality;
            private PrintOrientation printOrientation;

            /// <summary>
            /// Orientation starts as portrait unless SetPrintOrientation is called before Build.
            /// Each Build call returns a new object.
            /// </summary>
            public Builder(int dpi, int quality)
            {
                this.dpi = dpi;
                this.quality = quality;
                printOrientation = PrintOrientation.Portrait;
            }

            public Builder SetPrintOrientation(PrintOrientation printOrientation)
            {
                this.printOrientation = printOrientation;
                return this;
            }

            public ZebraPdfSettings Build()
            {
                return new ZebraPdfSettings(printOrientation, dpi, quality);
            }
        }
    }
}
