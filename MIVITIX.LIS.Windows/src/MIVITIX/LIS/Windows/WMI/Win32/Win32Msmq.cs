using MIVITIX.LIS.Windows.Attributes;

namespace MIVITIX.LIS.Windows.WMI.Win32 {
    /// <summary>
    /// Reads raw performance counters, so MessagesInQueue is the current count per queue instance
    /// named by Name.
    /// </summary>
    [WmiClass("Win32_PerfRawdata_MSMQ_MSMQQueue")]
    public class Win32Msmq {
        [WmiMapping("Name")]
        public string Name { get; set; }
        [WmiMapping("MessagesInQueue")]
        public ulong MessagesInQueue { get; set; }
    }
}
