using MIVITIX.LIS.Windows.Attributes;

namespace MIVITIX.LIS.Windows.WMI.Win32 {
    /// <summary>
    /// Maps Win32_Processor; one instance per processor socket, so a machine may yield several
    /// objects.
    /// </summary>
    [WmiClass("Win32_Processor")]
    public class Win32Processor {
        [WmiMapping("UniqueId")]
        public string UniqueId { get; set; }
        [WmiMapping("ProcessorId")]
        public string ProcessorId { get; set; }
        [WmiMapping("Name")]
        public string Name { get; set; }
        [WmiMapping("Manufacturer")]
        public string Manufacturer { get; set; }
        /// <summary>
        /// WMI reports this clock speed in megahertz.
        /// </summary>
        [WmiMapping("MaxClockSpeed")]
        public uint MaxClockSpeed { get; set; }
    }
}
