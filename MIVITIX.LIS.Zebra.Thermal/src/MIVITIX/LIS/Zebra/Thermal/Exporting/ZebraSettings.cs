/*
 * A base for export settings that holds the resolution and orientation read by both
 * DefaultZebraExporter methods. Subclasses set both values through the protected constructor and
 * add options for their own format.
 */
using MIVITIX.LIS.Zebra.Thermal.Printing;
namespace MIVITIX.LIS.Zebra.Thermal.Exporting
{
    public abstract class ZebraSettings
    {
        private int dpi;
        private PrintOrientation orientation;

        protected ZebraSettings(PrintOrientation orientation, int dpi)
        {
            Orientation = orientation;
            Dpi = dpi;
        }

        public int Dpi
        {
            get
            {
                return this.dpi;
            }

            // The setter is protected so that only subclasses can change the value after
            // construction.
            protected set
            {
                this.dpi = value;
            }
        }

        public PrintOrientation Orientation
        {
            get
            {
                return this.orientation;
            }

            protected set
            {
                this.orientation = value;
            }
        }
    }
}
