using MIVITIX.LIS.Windows.Attributes;

namespace MIVITIX.LIS.Windows.WMI.Win32 {
    /// <summary>
    /// Maps each Win32_DiskDrive instance; every property is filled from the WMI property named in
    /// its mapping attribute.
    /// </summary>
    [WmiClass("Win32_DiskDrive")]
    public class Win32Disk {
        [WmiMapping("Model")]
        public string Model { get; set; }
        [WmiMapping("Manufacturer")]
        public string Manufacturer { get; set; }
        [WmiMapping("Signature")]
        public uint Signature { get; set; }
        [WmiMapping("TotalHeads")]
        public uint TotalHeads { get; set; }
    }
}
