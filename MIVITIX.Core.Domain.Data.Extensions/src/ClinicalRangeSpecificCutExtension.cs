/*
 * Helpers for a specific cut, which compares a result to ResultComparer under one of five signs.
 * FulFill applies that comparison, DistanceTo and SignRank give an absolute gap and a fixed rank
 * per sign, and the rest build display text: symbol, expression, cutoff label and the reported
 * result. An unknown sign gives an empty symbol, false from FulFill and the last rank.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class ClinicalRangeSpecificCutExtension
{
    public static string SignToString(this ClinicalRangeSpecificCut self)
    {
        switch (self.Sign)
        {
            case ClinicalRangeSpecificCutSign.Less:
                return "<";
            case ClinicalRangeSpecificCutSign.Greater:
                return ">";
            case ClinicalRangeSpecificCutSign.Lesseq:
                return "<=";
            case ClinicalRangeSpecificCutSign.Greq:
                return ">=";
            case ClinicalRangeSpecificCutSign.Equal:
                return "=";
            default:
                return "";
        }
    }

    public static string Expression(this ClinicalRangeSpecificCut self)
    {
        // Dividing by one written with 28 decimal places strips trailing zeros from the decimal,
        // so a comparer stored as 5.500 shows as "<= 5.5".
        return $"{SignToString(self)} {self.ResultComparer / 1.0000000000000000000000000000M}";
    }

    public static bool FulFill(this ClinicalRangeSpecificCut self, decimal result)
    {
        switch (self.Sign)
        {
            case ClinicalRangeSpecificCutSign.Less:
                return result < self.ResultComparer;
            case ClinicalRangeSpecificCutSign.Greater:
                return result > self.ResultComparer;
            case ClinicalRangeSpecificCutSign.Lesseq:
                return result <= self.ResultComparer;
            case ClinicalRangeSpecificCutSign.Greq:
                return result >= self.ResultComparer;
            case ClinicalRangeSpecificCutSign.Equal:
                return result == self.ResultComparer;
        }

        return false;
    }

    public static decimal DistanceTo(this ClinicalRangeSpecificCut self, decimal result)
    {
        // The sign is ignored: a cut at 10 and a result of 7.5 give 2.5.
        return Math.Abs(result - self.ResultComparer);
    }

    public static int SignRank(this ClinicalRangeSpecificCut self)
    {
        switch (self.Sign)
        {
            // An ascending sort on this rank puts Equal first and unknown signs last.
            case ClinicalRangeSpecificCutSign.Equal:
                return 0;
            case ClinicalRangeSpecificCutSign.Lesseq:
                return 1;
            case ClinicalRangeSpecificCutSign.Greq:
                return 2;
            case ClinicalRangeSpecificCutSign.Less:
                return 3;
            case ClinicalRangeSpecificCutSign.Greater:
                return 4;
            default:
                return int.MaxValue;
        }
    }

    public static string MeasuringUnitValue(this ClinicalRangeSpecificCut self)
    {
        // The leading space lets the unit follow a number directly.
        return self.MeasuringUnit == null ? "" : " " + self.MeasuringUnit.ShortName;
    }

    public static string VirtualCutoff(this ClinicalRangeSpecificCut self)
    {
        // Without Cutoff text the comparer prints with its stored scale, trailing zeros kept,
        // unlike Expression.
        if (string.IsNullOrEmpty(self.Cutoff))
            return $"{self.ResultComparer}{MeasuringUnitValue(self)}";

        return self.Cutoff + MeasuringUnitValue(self);
    }

    public static string VirtualCutoffWithoutMeasuringUnit(this ClinicalRangeSpecificCut self)
    {
        if (string.IsNullOrEmpty(self.Cutoff))
            return "Cutoff: " + Expression(self);

        return self.Cutoff ?? "";
    }

    public static string GetVirtualResult(this ClinicalRangeSpecificCut self, decimal decimalResult)
    {
        // Interface results echo the number in invariant culture plus the unit; otherwise ReportAs
        // text wins over the string form of the Result enum.
        if (self.UseInterfaceResult)
            return
                $"{decimalResult.ToString(System.Globalization.CultureInfo.InvariantCulture)}{MeasuringUnitValue(self)}";

        if (string.IsNullOrEmpty(self.ReportAs))
            return EnumUtils.ValueToString(self.Result, true);

        return self.ReportAs;
    }

    public static string? LocalReportAs(this ClinicalRangeSpecificCut self)
    {
        // This is empty when the interface result is used, because GetVirtualResult then ignores
        // ReportAs.
        return self.UseInterfaceResult ? "" : self.ReportAs;
    }
}
