/*
 * Extension helpers for an open clinical range that read its unit name, get or set the result
 * scale held on its test, and build a label from effective date and unit.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class ClinicalRangeOpenExtension
{
    public static string MeasuringUnitName(this ClinicalRangeOpen self)
    {
        return self.MeasuringUnit == null ? string.Empty : self.MeasuringUnit.ShortName;
    }

    public static int GetResultPrecision(this ClinicalRangeOpen self)
    {
        // A negative scale reads back as 9, and the setter writes straight through to the test.
        if (self.Test.ResultScale < 0)
            return 9;

        return self.Test.ResultScale;
    }

    public static void SetResultPrecision(this ClinicalRangeOpen self, int value)
    {
        self.Test.ResultScale = value;
    }

    public static string ToCustomString(this ClinicalRangeOpen self)
    {
        return $"{self.EffectiveDate} - {MeasuringUnitName(self)}";
    }
}
