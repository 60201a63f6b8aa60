/*
 * Queries active open ranges of a test: FilterByTestId returns a composable query of all of them,
 * while GetMatchingClinicalRange returns a single entity.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeOpenHelper
    {
        public static IQueryable<ClinicalRangeOpen> FilterByTestId(this IRepository<ClinicalRangeOpen> repository,
            int testId)
        {
            return repository.GetActives().Where(cr => cr.TestId == testId);
        }

        /// <summary>
        /// Picks the newest range effective on or before the date, or null when there is none.
        /// </summary>
        public static ClinicalRangeOpen GetMatchingClinicalRange(this IRepository<ClinicalRangeOpen> repository,
            int testId, DateTime date)
        {
            return repository.GetActives()
                .Where(c => c.TestId == testId && c.EffectiveDate <= date)
                .OrderByDescending(c => c.EffectiveDate).FirstOrDefault();
        }
    }
}
