/*
 * Mutable print options: an orientation and an int-to-int Replicates dictionary, both freely
 * settable.
 */
using System.Collections.Generic;
namespace MIVITIX.LIS.Zebra.Thermal.Printing
{
    public class ZebraPrintSettings
    {
        private PrintOrientation orientation;
        /// <summary>
        /// This stays null until it is assigned, because the constructor creates no dictionary, so
        /// readers must allow for null.
        /// </summary>
        private IDictionary<int, int> replicates;

        public ZebraPrintSettings()
        {
        }

        public PrintOrientation Orientation
        {
            get
            {
                return this.orientation;
            }

            set
            {
                this.orientation = value;
            }
        }

        public IDictionary<int, int> Replicates
        {
            get
            {
                return this.replicates;
            }

            set
            {
                this.replicates = value;
            }
        }
    }
}
