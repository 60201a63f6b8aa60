/*
 * Formats a range's start and end ages as compact text, such as "2 Y, 5 D - 10 Y". Each part that
 * is zero or negative is left out.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
    using System;

    using MIVITIX.Core.Domain;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Shared.Enums;



    public static class RangeExtension
    {
        public static string ToCustomString(this Range self)
        {
            string _final;
            var _init = string.Empty;

            // The parts are appended in the order years, months, days. Each part after the first
            // gets a leading comma.
            if (self.InitYear > 0)
            {
                _init += $"{self.InitYear} Y";
            }

            if (self.InitMonth > 0)
            {
                _init += $", {self.InitMonth} M";
            }

            if (self.InitDay > 0)
            {
                _init += $", {self.InitDay} D";
            }

            // The separator is always present, so a range with no positive end parts still ends in
            // " - ".
            _final = " - ";


            if (self.FinalYear > 0)
            {
                _final += $"{self.FinalYear} Y";
            }

            if (self.FinalMonth > 0)
            {
                _final += $", {self.FinalMonth} M";
            }

            if (self.FinalDay > 0)
            {
                _final += $", {self.FinalDay} D";
            }

            return _init+_final;
        }
    }
}
