/*
 * Formats a byte count using units from the SizeMeasure enum, whose numeric values serve as
 * divisors, and picks the largest of three integers.
 */
using System;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class Utils
    {
        public static string BytesFormatter(long length, int decimals)
        {
            if (length == 0)
            {
                return string.Format("0 {0}", Enum.GetNames(typeof(SizeMeasure)).FirstOrDefault());
            }

            // GetValues returns the members ordered by value, so the loop keeps the largest unit
            // whose value does not exceed length.
            var measureTypes = Enum.GetValues(typeof(SizeMeasure)).OfType<SizeMeasure>().ToList();
            var selected = measureTypes.First();
            foreach (var measureType in measureTypes)
            {
                if (length < (int)measureType)
                {
                    break;
                }
                selected = measureType;
            }

            // This is reached when length is below the smallest unit's value, negative lengths
            // included, and the result is shown as 1 of that unit.
            if (selected == measureTypes.First() && length < (int)selected)
            {
                return $"1 {selected}";
            }

            return $"{Math.Round((double) length / (int) selected, decimals)} {selected}";
        }

        public static int GetMaxValue(int val1, int val2, int val3)
        {
            return Math.Max(val1, Math.Max(val2, val3));
        }
    }
}
