/*
 * Formats an alpha clinical range as result and flag text, with or without its effective date, and
 * decides whether the range is current.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ClinicalRangeAlphaExtension
    {
        public static String DisplayResultFlag(this ClinicalRangeAlpha self)
        {
            return String.Format("{0} ({1})", self.Result, self.Flag.ToString() ?? "-");
        }

        public static String DisplayWithDate(this ClinicalRangeAlpha self)
        {
            // The effective date comes first in the current culture's short date format, followed
            // by the result and the flag, as in "date - result (flag)".
            return String.Format("{2:d} - {0} ({1})", self.Result, self.Flag, self.EffectiveDate);
        }

        public static String DisplayFlag(this ClinicalRangeAlpha self)
        {
            return self.Flag.ToString().ToUpper();
        }

        public static Boolean IsCurrent(this ClinicalRangeAlpha self)
        {
            // Current means active and effective no later than now by the local clock, so a range
            // dated tomorrow is not yet current.
            return self.Active && self.EffectiveDate <= DateTime.Now;
        }
    }
}
