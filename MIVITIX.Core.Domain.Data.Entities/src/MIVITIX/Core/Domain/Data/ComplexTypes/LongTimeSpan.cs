using System;

namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// A span of whole days plus a time of day (turnaround times); zero means not set.
    /// </summary>
    public class LongTimeSpan
    {
        public int Days { get; set; }
        public TimeSpan Time { get; set; }
    }
}
