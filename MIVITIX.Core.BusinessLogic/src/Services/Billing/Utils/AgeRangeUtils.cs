/*
 * Compares two numeric ranges by containment, and converts an age given in years, months and days
 * into a single day-like count for building such ranges.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Utils
{
    public static class AgeRangeUtils
    {
        public class Range
        {
            public long Start { get; set; }
            public long End { get; set; }
        }

        public static ComparisonResult CompareAgeRanges(Range range1, Range range2)
        {
            // Equality is checked first because equal ranges would also pass both containment
            // tests below.
            if (range1.Start == range2.Start && range1.End == range2.End)
            {
                return ComparisonResult.Equal;
            }

            // For example, [0, 100] against [10, 50] gives LargerContainsSmaller; ranges that only
            // partly overlap, or do not overlap at all, reach NotComparable.
            if (range1.Start <= range2.Start && range1.End >= range2.End)
            {
                return ComparisonResult.LargerContainsSmaller;
            }
            if (range1.Start >= range2.Start && range1.End <= range2.End)
            {
                return ComparisonResult.SmallerContainedInLarger;
            }
            return ComparisonResult.NotComparable;
        }

        public static long CalculateUnits(int Year, int Month, int Day)
        {
            // Counts 365 per year and 30 per month: 2 years, 3 months and 4 days gives 730 + 90 +
            // 4 = 824.
            return (Year * 365) + (Month * 30) + (Day);
        }

    }
}
