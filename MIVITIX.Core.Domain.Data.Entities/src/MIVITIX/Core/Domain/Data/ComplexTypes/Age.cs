using System;

namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// An age in years, months and days, stored inline with its owner; each part may be null,
    /// which counts as 0. Ages compare by years, then months, then days.
    /// </summary>
    public class Age : IComparable<Age>
    {
        public int? Years { get; set; }
        public int? Months { get; set; }
        public int? Days { get; set; }

        /// <summary>
        /// An age of zero stands for "no limit" in the clinical ranges.
        /// </summary>
        public bool IsZero => (Years ?? 0) == 0 && (Months ?? 0) == 0 && (Days ?? 0) == 0;

        public int CompareTo(Age other)
        {
            if (other == null)
                return 1;

            var result = (Years ?? 0).CompareTo(other.Years ?? 0);
            if (result == 0)
                result = (Months ?? 0).CompareTo(other.Months ?? 0);
            if (result == 0)
                result = (Days ?? 0).CompareTo(other.Days ?? 0);
            return result;
        }

        public static bool operator <=(Age age1, Age age2)
        {
            return Compare(age1, age2) <= 0;
        }

        public static bool operator >=(Age age1, Age age2)
        {
            return Compare(age1, age2) >= 0;
        }

        private static int Compare(Age age1, Age age2)
        {
            if (age1 == null)
                return age2 == null ? 0 : -1;
            return age1.CompareTo(age2);
        }

        /// <summary>
        /// The non-zero parts, e.g. "3 Y, 2 D"; a zero age reads "0 Y".
        /// </summary>
        public override string ToString()
        {
            var parts = new System.Collections.Generic.List<string>();
            if ((Years ?? 0) != 0)
                parts.Add($"{Years} Y");
            if ((Months ?? 0) != 0)
                parts.Add($"{Months} M");
            if ((Days ?? 0) != 0)
                parts.Add($"{Days} D");
            return parts.Count == 0 ? "0 Y" : string.Join(", ", parts);
        }
    }
}
