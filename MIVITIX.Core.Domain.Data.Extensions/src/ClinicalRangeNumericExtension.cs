/*
 * Renders a numeric clinical range as text: its age range, its measuring unit and its normal
 * bounds. Precision and result type are stored on the linked Test. When no test is linked, the
 * getters fall back to 9 decimals and Undefined, while the setters write through to the test.
 * ToCustomString uses both to format the bounds.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ClinicalRangeNumericExtension
    {
        public static string DisplayAgeRange(this ClinicalRangeNumeric self)
        {
            // A zero bound means open: both zero gives "ANY", only MinAge zero gives "< MaxAge",
            // only MaxAge zero gives "> MinAge", and otherwise the result is "MinAge - MaxAge".
            if (self.MinAge.IsZero && self.MaxAge.IsZero) return "ANY";
            if (self.MinAge.IsZero) return $"< {self.MaxAge}";
            if (self.MaxAge.IsZero) return $"> {self.MinAge}";

            return $"{self.MinAge} - {self.MaxAge}";
        }

        public static string MeasuringUnitName(this ClinicalRangeNumeric self)
        {
            return self.MeasuringUnit != null
                ? self.MeasuringUnit.ShortName
                : string.Empty;
        }

        public static int GetResultPrecision(this ClinicalRangeNumeric self)
        {
            // A missing test or a negative ResultScale gives 9 decimal places.
            return (self.Test == null || self.Test.ResultScale < 0)
                ? 9
                : self.Test.ResultScale;
        }

        public static void SetResultPrecision(this ClinicalRangeNumeric self, int value)
        {
            // Unlike the getter, this needs a linked Test, because the value is stored on it.
            self.Test.ResultScale = value;
        }

        public static ResultType GetResultType(this ClinicalRangeNumeric self)
        {
            return self.Test?.ResultType ?? ResultType.Undefined;
        }

        public static void SetResultType(this ClinicalRangeNumeric self, ResultType value)
        {
            self.Test.ResultType = value;
        }

        public static string ToCustomString(this ClinicalRangeNumeric self)
        {
            // Bounds are formatted with fixed decimals from GetResultPrecision, so a scale of 2
            // turns 3.5 into "3.50". A null bound stays null.
            string minValue = self.NormalFrom?.ToString($"F{self.GetResultPrecision()}");
            string maxValue = self.NormalTo?.ToString($"F{self.GetResultPrecision()}");

            // The result type decides which bounds are shown: Normal with 3.5 and 7 at scale 2
            // gives "3.50 - 7.00". When a needed bound is null, the result is the NR flag name in
            // upper case, and Undefined or any unlisted type gives "".
            switch (self.GetResultType())
            {
                case ResultType.Normal: return minValue != null && maxValue != null ? $"{minValue} - {maxValue}" : ResultFlagNumeric.NR.ToString().ToUpper();
                case ResultType.LessThan: return maxValue != null ? $"< {maxValue}" : ResultFlagNumeric.NR.ToString().ToUpper();
                case ResultType.LessThanEqual: return maxValue != null ? $"<= {maxValue}" : ResultFlagNumeric.NR.ToString().ToUpper();
                case ResultType.GreaterThan: return minValue != null ? $"> {minValue}" : ResultFlagNumeric.NR.ToString().ToUpper();
                case ResultType.GreaterThanEqual: return minValue != null ? $">= {minValue}" : ResultFlagNumeric.NR.ToString().ToUpper();
                default: return string.Empty;
            }
        }
    }
}
