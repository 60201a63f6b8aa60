/*
 * Finds, among the active alphanumeric clinical ranges of a test effective on or before a date,
 * the newest one whose result text equals the given result, and reads its flag or reference range
 * from it.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeAlphaHelper
    {
        public static ClinicalRangeAlpha GetMatchingClinicalRange(this IRepository<ClinicalRangeAlpha> repository, int testId, DateTime date, string result)
        {
            // The result filter runs after ordering, so newer ranges with another result are
            // skipped: with ranges effective at 1 (result "A") and 5 (result "B") and query date
            // 6, result "A" returns the range effective at 1.
            return repository.GetActives()
                             .Where(c => c.TestId == testId && c.EffectiveDate <= date)
                             .OrderByDescending(c => c.EffectiveDate)
                             .FirstOrDefault(c => c.Result == result);
        }

        public static ResultFlagAlpha? GetFlagFromResult(this IRepository<ClinicalRangeAlpha> repository, int testId, DateTime date, string result)
        {
            return repository.GetMatchingClinicalRange(testId, date, result)?.Flag;
        }

        public static string GetReferenceRange(this IRepository<ClinicalRangeAlpha> repository, int testId, DateTime date, string result)
        {
            var clinicalRange = repository.GetMatchingClinicalRange(testId, date, result);

            // No match and a null or empty reference both give an empty string, never null.
            return clinicalRange == null || string.IsNullOrEmpty(clinicalRange.ReferenceRange) ? "" : clinicalRange.ReferenceRange;
        }
    }
}
