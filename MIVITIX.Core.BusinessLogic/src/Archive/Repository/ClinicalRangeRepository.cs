/*
 * Finds the clinical reference range that applies to a lab test result and turns it into a flag.
 * Every lookup starts from the repository's active records for one test. Microbiology ranges are
 * scored against the reported organisms and culture quantities. Numeric ranges are narrowed by
 * effective date, age and gender, then compared bound by bound. Text ranges are matched on the
 * exact result, and specific-cut ranges are chosen by nearest distance, with MatchScore carrying a
 * weight and a count from scoring to ranking for microbiology.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{
    [Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeRepository
    {
        public static ClinicalRangeMicro GetBestMatchingRange(IRepository<ClinicalRangeMicro> repository, int testId, IList<int> organismsId, IList<int> cultureQuantityId)
        {
            if (repository == null)
                throw new ArgumentNullException("repository");

            // Ranges are loaded into memory before scoring because CalculateWeigthFunction is
            // plain C#. Ranges that meet no criterion are dropped, and the rest rank by how many
            // criteria they meet, then by weight, so null means nothing matched.
            return repository.GetActives().Where(c => c.TestId == testId).ToList().Select(c =>
                {
                    return new
                    {
                        Range = c,
                        Score = CalculateWeigthFunction(c, organismsId, cultureQuantityId)
                    };
                })
                .Where(a => a.Score.Count > 0).OrderByDescending(a => a.Score.Count).ThenByDescending(a => a.Score.Weigth).FirstOrDefault()?.Range;
        }
        /// <summary>
        /// Builds a three-bit weight, one bit per criterion in the order checked, so the
        /// organism-count test is worth 4, the organism test 2 and the culture-quantity test 1.
        /// Example: count not reached, one organism reported, all quantities present gives weight
        /// 0b011 = 3 and Count 2; among ranges meeting one criterion, the organism-count one (4)
        /// wins.
        /// </summary>
        private static MatchScore CalculateWeigthFunction(ClinicalRangeMicro range, ICollection<int> organismsId, ICollection<int> cultureQuantityId)
        {
            var baseWeight = 0;
            var counter = 0;

            // A null MoreThanOrganisms means the range sets no count threshold, so this bit stays
            // 0.
            if (range.MoreThanOrganisms != null && organismsId.Count >= range.MoreThanOrganisms)
            {
                baseWeight = (baseWeight << 1) + 1;
                counter++;
            }
            else
                baseWeight <<= 1;

            // Met if any one of the range's organisms was reported; a range without organisms
            // never sets this bit.
            if (range.Organisms.Any() && range.Organisms.Any(o => organismsId.Contains(o.Id)))
            {
                baseWeight = (baseWeight << 1) + 1;
                counter++;
            }
            else
                baseWeight <<= 1;

            // Unlike organisms, every culture quantity on the range must be among the reported
            // ones, and an empty list is not a match.
            if (range.CultureQuantities.Any() && range.CultureQuantities.All(c => cultureQuantityId.Contains(c.Id)))
            {
                baseWeight = (baseWeight << 1) + 1;
                counter++;
            }
            else
                baseWeight <<= 1;

            return new MatchScore { Weigth = baseWeight, Count = counter };
        }

        public static ResultFlagNumeric? GetFlagFromResult(IRepository<ClinicalRangeNumeric> repository, string patientGender, Age patientAge, int testId, ResultType resultType, DateTime date, decimal result, string symbol)
        {
            // Null here, when no range applies, differs from NoRangesFound, which FlagFromValues
            // returns when the chosen range lacks a needed bound.
            ClinicalRangeNumeric clinicalRange = GetMatchingClinicalRange(repository, patientGender, patientAge, testId, date);

            if (clinicalRange == null)
                return null;

            decimal? cf = clinicalRange.CriticalFrom;
            decimal? nf = clinicalRange.NormalFrom;
            decimal? nt = clinicalRange.NormalTo;
            decimal? ct = clinicalRange.CriticalTo;

            return FlagFromValues(resultType, cf, nf, nt, ct, result, symbol);
        }

        public static ClinicalRangeNumeric GetMatchingClinicalRange(IRepository<ClinicalRangeNumeric> repository, string patientGender, Age patientAge, int testId, DateTime date)
        {
            // Newest effective date first, so each FirstOrDefault below picks the latest range in
            // force on the date.
            var matchingRanges = repository.GetActives().Where(c => c.TestId == testId && c.EffectiveDate <= date).OrderByDescending(c => c.EffectiveDate).ToArray();

            if (!matchingRanges.Any())
                return null;

            IEnumerable<ClinicalRangeNumeric> agedRanges;
            // A zero MinAge or MaxAge leaves that side unbounded.
            if (patientAge != null)
                agedRanges = matchingRanges.Where(cr => (
                        (cr.MinAge.IsZero || cr.MinAge <= patientAge) && 
                        (cr.MaxAge.IsZero || cr.MaxAge >= patientAge)
                    ));
            else
            {
                // Without an age, only ranges with no age limits qualify.
                agedRanges = matchingRanges.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);
                if (!agedRanges.Any())
                {
                    // No age-free range exists, so a new range spans the widest normal band over
                    // all date-matching ranges, skipping null bounds, with no critical bounds and
                    // no gender filtering. Example: bands 3-7 and 4-9 give 3-9.
                    var minNormalFrom = matchingRanges.Select(r => r.NormalFrom).Min();
                    var maxNormalTo = matchingRanges.Select(r => r.NormalTo).Max();
                    return new ClinicalRangeNumeric() { NormalFrom = minNormalFrom, NormalTo = maxNormalTo, Gender = Gender.Both };
                }
            }

            // Accepts only a range whose flags include both Male and Female.
            ClinicalRangeNumeric bothRange = agedRanges.FirstOrDefault(cr => cr.Gender.HasFlag(Gender.Male) && cr.Gender.HasFlag(Gender.Female));

            // No gender given: only a range flagged for both sexes is returned, or null.
            if (string.IsNullOrEmpty(patientGender))
                return bothRange;

            // Compared upper-cased; an exact single-sex range wins, falling back to the both-sexes
            // range, and any other gender text yields null.
            switch (patientGender.ToUpper())
            {
                case "MALE":
                    return agedRanges.FirstOrDefault(cr => cr.Gender == Gender.Male) ?? bothRange;
                case "FEMALE":
                    return agedRanges.FirstOrDefault(cr => cr.Gender == Gender.Female) ?? bothRange;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A '&lt;' or '&gt;' symbol pushes a result equal to a bound past it. Critical bounds are
        /// tested only after the normal bound is crossed, and a missing critical bound keeps the
        /// flag at the normal level. Example: normalFrom 5, criticalFrom 2, result 2 with '&lt;'
        /// gives LowerThanCritical; 5 with '&lt;' gives LowerThanNormal.
        /// </summary>
        private static ResultFlagNumeric FlagFromValues(ResultType resultType, decimal? criticalFrom, decimal? normalFrom, decimal? normalTo, decimal? criticalTo, decimal result, string symbol)
        {
            switch (resultType)
            {
                case ResultType.Text:
                    // Text checks both sides and needs both normal bounds.
                    if (normalFrom == null || normalTo == null)
                        return ResultFlagNumeric.NoRangesFound;
                    if (result < normalFrom || (result == normalFrom && symbol == "<"))
                    {
                        if (criticalFrom != null && (result < criticalFrom || result == criticalFrom && symbol == "<"))
                            return ResultFlagNumeric.LowerThanCritical;
                        else
                            return ResultFlagNumeric.LowerThanNormal;
                    }
                    if (result > normalTo || (result == normalTo && symbol == ">"))
                    {
                        if (criticalTo != null && (result > criticalTo || result == criticalTo && symbol == ">"))
                            return ResultFlagNumeric.GreaterThanCritical;
                        else
                            return ResultFlagNumeric.GreaterThanNormal;
                    }
                    return ResultFlagNumeric.NormalRange;
                // Only the lower side is checked; normalTo and criticalTo are ignored.
                case ResultType.LessOrEqual:
                    if (normalFrom == null)
                        return ResultFlagNumeric.NoRangesFound;
                    if (result < normalFrom || (result == normalFrom && symbol == "<"))
                    {
                        if (criticalFrom != null && (result < criticalFrom || result == criticalFrom && symbol == "<"))
                            return ResultFlagNumeric.LowerThanCritical;
                        else
                            return ResultFlagNumeric.LowerThanNormal;
                    }
                    return ResultFlagNumeric.NormalRange;
                case ResultType.GreaterOrEqual:
                    if (normalFrom == null)
                        return ResultFlagNumeric.NoRangesFound;
                    // A value equal to normalFrom is already low unless its symbol is '>' or
                    // another unlisted text; e.g. normalFrom 10, result 10, no symbol gives
                    // LowerThanNormal.
                    if (result < normalFrom || (result == normalFrom && (symbol == "<" || symbol == ">=" ||symbol == "<=" || string.IsNullOrEmpty(symbol))))
                    {
                        if (criticalFrom != null && (result < criticalFrom || result == criticalFrom && symbol == "<"))
                            return ResultFlagNumeric.LowerThanCritical;
                        else
                            return ResultFlagNumeric.LowerThanNormal;
                    }
                    return ResultFlagNumeric.NormalRange;
                case ResultType.Greater:
                    if (normalTo == null)
                        return ResultFlagNumeric.NoRangesFound;
                    if (result > normalTo || (result == normalTo && symbol == ">"))
                    {
                        if (criticalTo != null && (result > criticalTo || result == criticalTo && symbol == ">"))
                            return ResultFlagNumeric.GreaterThanCritical;
                        else
                            return ResultFlagNumeric.GreaterThanNormal;
                    }
                    return ResultFlagNumeric.NormalRange;
                case ResultType.Less:
                    if (normalTo == null)
                        return ResultFlagNumeric.NoRangesFound;
                    // Mirrors GreaterOrEqual on the upper side: equal to normalTo is high unless
                    // the symbol is '<' or another unlisted text.
                    if (result > normalTo || (result == normalTo && (symbol == ">" || symbol == ">=" || symbol == "<=" || string.IsNullOrEmpty(symbol))))
                    {
                        if (criticalTo != null && (result > criticalTo || result == criticalTo && symbol == ">"))
                            return ResultFlagNumeric.GreaterThanCritical;
                        else
                            return ResultFlagNumeric.GreaterThanNormal;
                    }
                    return ResultFlagNumeric.NormalRange;
                default:
                    return ResultFlagNumeric.NoRangesFound;
            }
        }
        public static ClinicalRangeAlpha GetMatchingClinicalRange(IRepository<ClinicalRangeAlpha> repository, int testId, DateTime date, string result)
        {
            // Newest in-force range whose Result equals the reported text, or null.
            return repository.GetActives().Where(c => c.TestId == testId && c.EffectiveDate <= date).OrderByDescending(c => c.EffectiveDate).FirstOrDefault(c => c.Result == result);
        }

        public static ResultFlagAlpha? GetFlagFromResult(IRepository<ClinicalRangeAlpha> repository, int testId, DateTime date, string result)
        {
            return GetMatchingClinicalRange(repository, testId, date, result)?.Flag;
        }

        public static ClinicalRangeSpecificCut GetBestClinicalRange(IRepository<ClinicalRangeSpecificCut> repository, int testId, decimal result)
        {
            var clinicalRanges = repository.GetActives().Where(t => t.TestId == testId).ToArray();
            return GetNearestTo(clinicalRanges, result);
        }

        /// <summary>
        /// Among ranges whose FulFill accepts the result, keeps the smallest DistanceTo; at equal
        /// distance a lower SignRank replaces the current winner, otherwise the earlier one stays.
        /// Null when none qualifies.
        /// </summary>
        private static ClinicalRangeSpecificCut GetNearestTo(IEnumerable<ClinicalRangeSpecificCut> clinicalRanges, decimal result)
        {
            var minDistance = Decimal.MaxValue;
            ClinicalRangeSpecificCut winnerClinicalRange = null;

            foreach (var clinicalRange in clinicalRanges.Where(t => t.FulFill(result)))
            {
                var distanceTo = clinicalRange.DistanceTo(result);

                if (distanceTo < minDistance || (distanceTo == minDistance && winnerClinicalRange != null && clinicalRange.SignRank() < winnerClinicalRange.SignRank()))
                {
                    winnerClinicalRange = clinicalRange;
                    minDistance = distanceTo;
                }
            }

            return winnerClinicalRange;
        }
    }

    /// <summary>
    /// Score of one microbiology range: Weigth is the bitmask from CalculateWeigthFunction, Count
    /// the number of criteria met.
    /// </summary>
    class MatchScore
    {
        public int Weigth { get; set; }
        public int Count { get; set; }
    }
}
