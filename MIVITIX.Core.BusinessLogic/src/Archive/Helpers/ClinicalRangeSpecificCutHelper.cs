/*
 * Chooses, for a test and a numeric result, the active specific-cut range that fits the result
 * best. GetBestClinicalRange loads the test's active cuts into memory, and GetNearestTo keeps only
 * those that FulFill the result and picks the one with the smallest DistanceTo.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeSpecificCutHelper
    {
        public static ClinicalRangeSpecificCut GetBestClinicalRange(this IRepository<ClinicalRangeSpecificCut> repository, int testId, decimal result)
        {
            return repository.GetActives().Where(t => t.TestId == testId).ToArray().GetNearestTo(result);
        }

        private static ClinicalRangeSpecificCut GetNearestTo(this IEnumerable<ClinicalRangeSpecificCut> clinicalRanges,
            decimal result)
        {
            var shortestDistance = new decimal(-1, -1, -1, false, 0);
            ClinicalRangeSpecificCut best = null;

            foreach (var clinicalRange in clinicalRanges.Where(t => t.FulFill(result)))
            {
                var distance = clinicalRange.DistanceTo(result);

                // On equal distance the lower SignRank wins; when the rank is also equal, the one
                // enumerated first stays. Null results when no cut fulfils the result.
                if (distance < shortestDistance || (distance == shortestDistance && best != null &&
                                                    clinicalRange.SignRank() < best.SignRank()))
                {
                    best = clinicalRange;
                    shortestDistance = distance;
                }
            }

            return best;
        }
    }
}
