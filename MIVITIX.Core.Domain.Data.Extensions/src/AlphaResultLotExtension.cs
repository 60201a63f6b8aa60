/*
 * Formats an AlphaResultLot's result and flag into display text and decides whether the lot is
 * currently in effect.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class AlphaResultLotExtension
    {
        public static ResultFlagAlpha? GetFlag(this AlphaResultLot self)
        {
            return self.Flag == null ? null : self.Flag;
        }

        public static void SetFlag(this AlphaResultLot self, ResultFlagAlpha? value)
        {
            self.Flag = value == null ? null : value.Value;
        }

        public static string DisplayResultFlag(this AlphaResultLot self)
        {
            // The tripled braces emit literal braces, so result R with flag F gives "R {F}"; a
            // null Flag renders as "R {}".
            return
                $"{self.Result} {{{self.Flag.ToString()}}}";
        }
        public static string DisplayWithDate(this AlphaResultLot self)
        {
            // Puts the date first, in the short date pattern of the current culture, followed by
            // the result and the flag in parentheses.
            return string.Format("{2:d} - {0} ({1})",self.Result, self.Flag.ToString(), self.EffectiveDate);
        }

        public static string DisplayFlag(this AlphaResultLot self)
        {
            return self.Flag.ToString();
        }

        public static bool IsCurrent(this AlphaResultLot self)
        {
            // A lot is current only when it is active and already effective; a future
            // EffectiveDate is excluded, and the comparison uses local time.
            return self.Active && self.EffectiveDate <= DateTime.Now;
        }

    }
}
