/*
 * Finds the newest active ClinicalRangeAlphaMicro of a test, effective on or before the date,
 * whose result text equals the given result, and reads its flag.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeAlphaMicroHelper
    {
        public static ClinicalRangeAlphaMicro GetMatchingClinicalRange(this IRepository<ClinicalRangeAlphaMicro> repository, int testId, DateTime date, string result)
        {
            // Ranges effective after the date are excluded before ordering, so a date earlier than
            // every effective date yields null.
            return repository.GetActives()
                             .Where(c => c.TestId == testId && c.EffectiveDate <= date)
                             .OrderByDescending(c => c.EffectiveDate)
                             .FirstOrDefault(c => c.Result == result);
        }

        public static ResultFlagAlpha? GetFlagFromResult(this IRepository<ClinicalRangeAlphaMicro> repository, int testId, DateTime date, string result)
        {
            // Null when no range matches, since the null-conditional skips reading Flag.
            return repository.GetMatchingClinicalRange(testId, date, result)?.Flag;
        }
    }
}
