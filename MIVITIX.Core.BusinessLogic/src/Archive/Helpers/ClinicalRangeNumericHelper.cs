/*
 * Picks the numeric reference range that applies to a patient for a test on a date, and flags a
 * numeric result against it. GetFlagFromResult gets the range from GetMatchingClinicalRange, which
 * narrows active ranges by test, effective date, age and gender. It then hands the range's four
 * limits to FlagFromValues, which compares the result and its reported symbol with them according
 * to the result type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class ClinicalRangeNumericHelper
    {
        /// <summary>
        /// With activeOnly false, inactive ranges of the test are returned too; the query stays
        /// unexecuted so the caller can compose it further.
        /// </summary>
        public static IQueryable<ClinicalRangeNumeric> FilterByTestId(this IRepository<ClinicalRangeNumeric> repository,
            int testId, bool activeOnly = true)
        {
            return repository.GetAll(false).Where(r => r.TestId == testId && (!activeOnly || r.Active));
        }

        public static ClinicalRangeNumeric GetMatchingClinicalRange(this IRepository<ClinicalRangeNumeric> repository,
            string patientGender, Domain.Data.ComplexTypes.Age patientAge, int testId, DateTime date,
            IUnitOfWork context)
        {


            // Only ranges in effect on the date qualify; sorting newest first makes each later
            // FirstOrDefault pick the most recent match.
            var ranges = repository.GetActives()
                .Include(x => x.Test)
                .Where(c => c.TestId == testId && c.EffectiveDate <= date)
                .OrderByDescending(c => c.EffectiveDate).ToArray();

            // No range gives null, which also keeps the Min and Max below from running over an
            // empty set.
            if (!ranges.Any())
            {
                return null;
            }

            IEnumerable<ClinicalRangeNumeric> sames;
            if (patientAge != null)
            {
                // A zero MinAge or MaxAge leaves that side unbounded, so a zero MinAge with a
                // nonzero MaxAge accepts any age up to that MaxAge.
                sames = ranges.Where(cr =>
                    (cr.MinAge.IsZero || cr.MinAge <= patientAge) && (cr.MaxAge.IsZero || cr.MaxAge >= patientAge));
            }
            else
            {
                sames = ranges.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);
                if (!sames.Any())
                {
                    // If every range is age-bounded, a new range spans the lowest NormalFrom to
                    // the highest NormalTo of all candidates, so ranges 4-10 and 6-12 give 4-12;
                    // it has no critical limits and covers both genders.
                    var min = ranges.Select(r => r.NormalFrom).Min();
                    var max = ranges.Select(r => r.NormalTo).Max();

                    var t = context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId);
                    return new ClinicalRangeNumeric
                    {
                        NormalFrom = min,
                        NormalTo = max,
                        Gender = Gender.Both
                    };
                }
            }

            // The gender-neutral range is the fallback when no gender is given or when no range
            // exists for the patient's gender.
            var generalRange = sames.FirstOrDefault(cr => cr.Gender == Gender.Both);

            if (string.IsNullOrEmpty(patientGender))
            {
                return generalRange;
            }

            // Matching ignores case; any value other than male or female falls through to null,
            // even when a Both range exists.
            switch (patientGender.ToUpper())
            {
                case "MALE":
                    return sames.FirstOrDefault(cr => cr.Gender == Gender.Male) ?? generalRange;
                case "FEMALE":
                    return sames.FirstOrDefault(cr => cr.Gender == Gender.Female) ?? generalRange;
            }

            return null;
        }

        /// <summary>
        /// Range checks both limits, Low and ObjetiveVsValue check only the lower one, and High and
        /// VsMax check only the upper one; a needed limit that is missing gives NotDefinedCriteria.
        /// The symbol qualifies the value, so a result equal to a limit counts as outside only when
        /// the symbol points past it: with NormalFrom 10, "&lt;" 10 is low while a plain 10 is
        /// normal.
        /// </summary>
        private static ResultFlagNumeric FlagFromValues(ResultType resultType, decimal? criticalFrom,
            decimal? normalFrom,
            decimal? normalTo, decimal? criticalTo, decimal result, string symbol)
        {
            switch (resultType)
            {
                case ResultType.Range:
                    if (!normalFrom.HasValue || !normalTo.HasValue)
                    {
                        return ResultFlagNumeric.NotDefinedCriteria;
                    }

                    if (result < normalFrom || result == normalFrom && symbol == "<")
                    {
                        // Critical applies only to results already below normal, and a missing
                        // CriticalFrom keeps them at alert level.
                        if (criticalFrom.HasValue && (result < criticalFrom ||
                                                      (result == criticalFrom && symbol == "<")))
                        {
                            return ResultFlagNumeric.LowCritical;
                        }

                        return ResultFlagNumeric.LowDiagnosticAlerts;
                    }

                    if (result > normalTo || result == normalTo && symbol == ">")
                    {
                        if (criticalTo.HasValue && (result > criticalTo ||
                                                    (result == criticalTo && symbol == ">")))
                        {
                            return ResultFlagNumeric.HighCritical;
                        }

                        return ResultFlagNumeric.HighDiagnosticAlerts;
                    }

                    return ResultFlagNumeric.Normal;

                case ResultType.Low:
                    if (!normalFrom.HasValue)
                    {
                        return ResultFlagNumeric.NotDefinedCriteria;
                    }

                    if (result < normalFrom || result == normalFrom && symbol == "<")
                    {
                        if (criticalFrom.HasValue && (result < criticalFrom || (result == criticalFrom && symbol == "<")))
                        {
                            return ResultFlagNumeric.LowCritical;
                        }

                        return ResultFlagNumeric.LowDiagnosticAlerts;
                    }

                    return ResultFlagNumeric.Normal;

                case ResultType.ObjetiveVsValue:
                    if (!normalFrom.HasValue)
                    {
                        return ResultFlagNumeric.NotDefinedCriteria;
                    }

                    // Here a result equal to NormalFrom is low for "<", ">=", "<=" or no symbol,
                    // so only ">" or another symbol keeps it normal; the critical test still uses
                    // the "<" rule.
                    if (result < normalFrom || result == normalFrom && (symbol == "<" || symbol == ">=" || symbol == "<=" || string.IsNullOrEmpty(symbol)))
                    {
                        if (criticalFrom.HasValue && (result < criticalFrom ||
                                                      (result == criticalFrom && symbol == "<")))
                        {
                            return ResultFlagNumeric.LowCritical;
                        }

                        return ResultFlagNumeric.LowDiagnosticAlerts;
                    }

                    return ResultFlagNumeric.Normal;
                case ResultType.High:
                    if (!normalTo.HasValue)
                    {
                        return ResultFlagNumeric.NotDefinedCriteria;
                    }

                    if (result > normalTo || result == normalTo && symbol == ">")
                    {
                        if (criticalTo.HasValue && (result > criticalTo ||
                                                    (result == criticalTo && symbol == ">")))
                        {
                            return ResultFlagNumeric.HighCritical;
                        }

                        return ResultFlagNumeric.HighDiagnosticAlerts;
                    }


                    return ResultFlagNumeric.Normal;

                case ResultType.VsMax:

                    if (!normalTo.HasValue)
                    {
                        return ResultFlagNumeric.NotDefinedCriteria;
                    }

                    // Mirrors that rule on the upper side: with NormalTo 5, a plain 5 is high
                    // while "<" 5 is normal.
                    if (result > normalTo || result == normalTo && (symbol == ">" || symbol == ">=" || symbol == "<=" || string.IsNullOrEmpty(symbol)))
                    {
                        if (criticalTo.HasValue && (result > criticalTo ||
                                                    (result == criticalTo && symbol == ">")))
                        {
                            return ResultFlagNumeric.HighCritical;
                        }

                        return ResultFlagNumeric.HighDiagnosticAlerts;
                    }


                    return ResultFlagNumeric.Normal;

                default:
                    return ResultFlagNumeric.NotDefinedCriteria;
            }
        }

        /// <summary>
        /// Null means no range matched, unlike NotDefinedCriteria, which means a range matched but
        /// lacks a limit the result type needs.
        /// </summary>
        public static ResultFlagNumeric? GetFlagFromResult(this IRepository<ClinicalRangeNumeric> repository,
            string patientGender, Domain.Data.ComplexTypes.Age patientAge, int testId, ResultType resultType,
            DateTime date,
            decimal result, string symbol, IUnitOfWork context)
        {
            var clincalRange = repository.GetMatchingClinicalRange(patientGender, patientAge, testId, date, context);
            if (clincalRange == null)
            {
                return null;
            }

            var criticalFrom = clincalRange.CriticalFrom;
            var normalFrom = clincalRange.NormalFrom;
            var normalTo = clincalRange.NormalTo;
            var criticalTo = clincalRange.CriticalTo;

            return FlagFromValues(resultType, criticalFrom, normalFrom, normalTo, criticalTo, result, symbol);
        }
    }
}
