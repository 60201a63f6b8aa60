/*
 * Carries only a test's schedule as a TimeRangeDTO, null until assigned.
 */
using MIVITIX.Core.DataTransferObjects.Common;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestScheduleDTO : LISDTO
    {
        public TimeRangeDTO Schedule { get; set; }
    }
}
