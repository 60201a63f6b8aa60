/*
 * Holds a start and end time that only the constructor sets; no order between the two is checked.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public class DateRange
    {
        public DateRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
    }
}
