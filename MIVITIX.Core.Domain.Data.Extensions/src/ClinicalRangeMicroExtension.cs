/*
 * Lists a micro clinical range's organisms or culture quantities as comma-separated short names,
 * returning "" for a null or empty collection.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ClinicalRangeMicroExtension
    {
        public static String OrganismsDisplayText(this ClinicalRangeMicro self)
        {
            if ((self.Organisms == null) || (self.Organisms.Count == 0)) return "";

            // Each short name is followed by ", " and the last two characters are then cut, so
            // short names "A" and "B" give "A, B, " and then "A, B". A null short name adds only
            // the separator.
            var result = self.Organisms.Aggregate("", (current, org) => current + (org.ShortName + ", "));

            if (result.Length > 1)
                result = result.Substring(0, result.Length - 2);

            return result;
        }

        public static String CultureQuantitiesDisplayText(this ClinicalRangeMicro self)
        {
            if ((self.CultureQuantities == null) || (self.CultureQuantities.Count == 0)) return "";

            // Builds the list the same way as for organisms, but from culture quantity short
            // names.
            var result = self.CultureQuantities.Aggregate("", (current, cq) => current + (cq.ShortName + ", "));

            if (result.Length > 1)
                result = result.Substring(0, result.Length - 2);

            return result;
        }
    }
}
