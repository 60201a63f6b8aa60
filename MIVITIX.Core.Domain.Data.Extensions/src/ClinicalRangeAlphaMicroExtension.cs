/*
 * Gives the micro alpha clinical range the same result, flag and date display and the same check
 * for being current as the alpha range.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ClinicalRangeAlphaMicroExtension
    {
        public static String DisplayResultFlag(this ClinicalRangeAlphaMicro self)
        {
            return String.Format("{0} ({1})", self.Result, self.Flag.ToString() ?? "-");
        }

        public static String DisplayWithDate(this ClinicalRangeAlphaMicro self)
        {
            // The date comes first in short date format, ahead of the result and the flag.
            return String.Format("{2:d} - {0} ({1})", self.Result, self.Flag, self.EffectiveDate);
        }

        public static String DisplayFlag(this ClinicalRangeAlphaMicro self)
        {
            return self.Flag.ToString().ToUpper();
        }

        public static Boolean IsCurrent(this ClinicalRangeAlphaMicro self)
        {
            // An inactive range is never current, and an active one becomes current once local
            // time reaches its effective date.
            return self.Active && self.EffectiveDate <= DateTime.Now;
        }
    }
}
