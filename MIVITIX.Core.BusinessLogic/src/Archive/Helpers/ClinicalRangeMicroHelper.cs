/*
 * Chooses the active ClinicalRangeMicro of a test that best fits a set of organism ids and culture
 * quantity ids. The test's ranges are loaded with ToList and each is scored in memory by
 * CalculateWeigthFunction on three criteria; ranges meeting none are dropped, the rest ranked by
 * how many they meet, then by bit weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// Weigth holds one bit per criterion; Count is how many bits are set.
    /// </summary>
    internal class MatchScore
    {
        public int Weigth { get; set; }
        public int Count { get; set; }
    }

    [System.Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeMicroHelper
    {
        public static IQueryable<ClinicalRangeMicro> FilterByTestId(this IRepository<ClinicalRangeMicro> repository, int testId)
        {
            return repository.GetActives()
                             .Where(cr => cr.TestId == testId);
        }

        public static ClinicalRangeMicro GetBestMatchingRange(this IRepository<ClinicalRangeMicro> repository, int testId, IList<int> organismsId, IList<int> cultureQuantityId)
        {
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }
                                                            
            // Example: two ranges each meeting one criterion, weights 4 and 1; the first wins,
            // while a range meeting two criteria beats both.
            var filteredClinicalRange = repository.GetActives()
                                                  .Where(c => c.TestId == testId)
                                                  .ToList()
                                                  .Select(c => new
                                                  {
                                                      Range = c,
                                                      Score = CalculateWeigthFunction(c, organismsId, cultureQuantityId)
                                                  })
                                                  .Where(a => a.Score.Count > 0)
                                                  .OrderByDescending(a => a.Score.Count)
                                                  .ThenByDescending(a => a.Score.Weigth)
                                                  .FirstOrDefault();

            return filteredClinicalRange == null ? null : filteredClinicalRange.Range;
        }

        /// <summary>
        /// Shifts left once per criterion and sets the new low bit when met, so the checks end as
        /// bits 4, 2, 1: threshold met, no listed organism, all quantities present gives 101 = 5,
        /// Count 2.
        /// </summary>
        private static MatchScore CalculateWeigthFunction(ClinicalRangeMicro range, ICollection<int> organismsId, ICollection<int> cultureQuantityId)
        {
            var matchScore = new MatchScore();
            int result = 0;
            int count = 0;

            // A null threshold fails; otherwise met when the organism count reaches it, so
            // threshold 2 passes with exactly 2 ids.
            if (range.MoreThanOrganisms != null && organismsId.Count >= range.MoreThanOrganisms)
            {
                result = (result << 1) | 1;
                count++;
            }
            else
            {
                result <<= 1;
            }

            // Met when any of the range's organisms is among the given ids; a range with no
            // organisms fails.
            if (range.Organisms.Any() && range.Organisms.Any(o => organismsId.Contains(o.Id)))
            {
                result = (result << 1) | 1;
                count++;
            }
            else
            {
                result <<= 1;
            }
            
            // Every culture quantity of the range must be among the given ids, and an empty set
            // fails.
            if (range.CultureQuantities.Any() && range.CultureQuantities.All(c => cultureQuantityId.Contains(c.Id)))
            {
                result = (result << 1) | 1;
                count++;
            }
            else
            {
                result <<= 1;
            }

            matchScore.Weigth = result;
            matchScore.Count = count;

            return matchScore;
        }
    }
}
