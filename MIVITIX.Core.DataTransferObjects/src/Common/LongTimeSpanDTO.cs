/*
 * Holds a duration as whole days plus a TimeSpan; IsZero ignores the TimeSpan's seconds.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Common;

public class LongTimeSpanDTO
{
    public int Days { get; set; }
    public TimeSpan Time { get; set; }

    public bool IsZero => Days == 0 && Time.Hours == 0 && Time.Minutes == 0;
}
