/*
 * Extension helpers for lab order tests, marked obsolete. Query filters narrow order tests or
 * orders by the text of the valid run's result flag. Other helpers look up specimen types and walk
 * a test's parent chain inside its order. The Refresh and Calculate methods match a test against
 * the clinical ranges for its result type, then write the reference range, measuring unit, flag,
 * alpha result code or range comment back onto the entity. Repositories come from the caller or an
 * IUnitOfWork, and entities are changed in place without saving here.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using System;
using MIVITIX.Core.BusinessLogic.Archive.Repository;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class M2MOrderTestHelper
    {
        /// <summary>
        /// The three test types held as standard: default, microbiology and serology.
        /// </summary>
        public static readonly TestType[] StandardTypes = new[] { TestType.Default, TestType.Microbiology, TestType.Serology };

        /// <summary>
        /// The match is a substring test on the flag text, so any flag containing "CRITICAL"
        /// counts. Tests with no valid run or no flag are left out.
        /// </summary>
        public static IQueryable<M2MOrderTest> GetCriticalTests(this IQueryable<M2MOrderTest> tests)
        {
            return tests.Where(t => t.ValidRun != null && t.ValidRun.Flag != null &&
                                           t.ValidRun.Flag.Contains("CRITICAL"));
        }

        /// <summary>
        /// A test counts as abnormal when its flag contains any of the four words, so "CRITICAL"
        /// passes here too. Cancelled tests are not filtered out, unlike in
        /// GetOrdersWithAbnormalTests.
        /// </summary>
        public static IQueryable<M2MOrderTest> GetAbnormalTests(this IQueryable<M2MOrderTest> tests)
        {
            var abnormals = new[]{"LOW",
                                   "HIGH",
                                   "ABNORMAL",
                                   "CRITICAL"};

            return tests.Where(t => t.ValidRun != null && t.ValidRun.Flag != null &&
                                    abnormals.Any(x => t.ValidRun.Flag.Contains(x)));
        }

        /// <summary>
        /// Keeps an order if at least one of its non-cancelled tests has a valid run whose flag
        /// contains one of the abnormal words.
        /// </summary>
        public static IQueryable<Domain.Data.Entities.OrderEntry.Order> GetOrdersWithAbnormalTests(this IQueryable<Domain.Data.Entities.OrderEntry.Order> orders)
        {
            var abnormals = new[]{"LOW",
                                   "HIGH",
                                   "ABNORMAL",
                                   "CRITICAL"};

            return orders.Where(o => o.Tests.Any(t => !t.Cancelled && t.ValidRun != null && t.ValidRun.Flag != null &&
                                                      abnormals.Any(x => t.ValidRun.Flag.Contains(x))));
        }

        /// <summary>
        /// A null test gives an empty string, not null; otherwise the private lookup is used with
        /// the test's TestId.
        /// </summary>
        public static string GetSpecimentType(this M2MOrderTest test, IUnitOfWork context)
        {
            if (test == null)
                return string.Empty;

            return GetSpecimentType(test.TestId, context);
        }

        /// <summary>
        /// Same lookup as for an order test, but keyed by the requisition test's TestId.
        /// </summary>
        public static string GetSpecimentTypeRequisition(this RequisitionTest test, IUnitOfWork context)
        {
            if (test == null)
                return string.Empty;

            return GetSpecimentType(test.TestId, context);
        }

        /// <summary>
        /// Joins the names of the specimen types from every label test group holding this test. For
        /// example, "Blood" and "Urine" build "Blood, Urine, ", and the trim below gives "Blood,
        /// Urine". With no match the result is "". Duplicate names are not removed.
        /// </summary>
        private static string GetSpecimentType(int testid, IUnitOfWork context)
        {
            // ToList runs the query first, so the string joining happens in memory.
            var aux =  context.GetRepository<LabelTestGroup>().GetAll(false).Include(t => t.SpecimenType).
                               Where(t => t.Tests.Any(p => p.Id == testid) && t.SpecimenType != null).
                               Select(t => t.SpecimenType).ToList().Aggregate("", (current, ot) => current + ot.Name + ", ");

            // Removes the trailing ", " left by the last Aggregate step. An empty string is
            // returned unchanged.
            if (aux.Length > 1)
                aux = aux.Substring(0, aux.Length - 2);

            return aux;
        }

        /// <summary>
        /// Lazily yields this test's id first, then each ancestor id. Each step finds the parent's
        /// order test through the order's Tests collection, so Order, Tests and ParentTest are
        /// dereferenced on every step. The walk stops when a test has no parent, or when the parent
        /// is not among the order's tests.
        /// </summary>
        public static IEnumerable<int> GetTestTreeIds(this M2MOrderTest m2MOrderTest)
        {
            if (m2MOrderTest == null)
                yield break;

            yield return m2MOrderTest.TestId;

            M2MOrderTest instance = m2MOrderTest;

            while (instance != null && instance.ParentTestId != null)
            {
                yield return instance.ParentTestId.Value;
                // If no order test matches, instance becomes null and the loop ends after the
                // parent id has already been yielded.
                instance = instance.Order.Tests.FirstOrDefault(t => t.TestId == instance.ParentTest.Id);
            }
        }

        /// <summary>
        /// Lazily yields the test definition's active reflex rules whose Match accepts this result.
        /// A null result, test or rule collection yields nothing.
        /// </summary>
        public static IEnumerable<ReflexRule> GetMatchReflexiveRules(this M2MOrderTest result)
        {
            if (result == null)
                yield break;

            if (result.Test == null)
                yield break;

            if (result.Test.ReflexRules == null)
                yield break;

            var rules = result.Test.ReflexRules.Where(rule => rule.Active && rule.Match(result));

            foreach (var rule in rules)
                yield return rule;
        }

        /// <summary>
        /// Builds organism id and culture quantity id lists from the final microbiology result and
        /// asks for the best matching micro range. When there is no final result, both lists are
        /// null. Organisms with no culture quantity add to the organism list only.
        /// </summary>
        public static void UpdateMicrobiologyFlag(this M2MOrderTest result, IUnitOfWork context)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            var repo = context.GetRepository<ClinicalRangeMicro>();

            var organismIds = result.MicrobiologyFinalResult?.Organisms.Select(r => r.OrganismId).ToList();

            var quantityIds = result.MicrobiologyFinalResult?.Organisms
                .Where(r => r.CultureQuantity != null).Select(r => r.CultureQuantity.Id).ToList();

            var clinicalRange = ClinicalRangeRepository.GetBestMatchingRange(repo, result.TestId, organismIds, quantityIds);

            // With no matching range, the existing MicroFlag is kept rather than cleared.
            if (clinicalRange == null)
                return;

            result.MicroFlag = clinicalRange.Flag.ValueToString();
        }

        /// <summary>
        /// Returns the flag as a string, or null when the value is empty, cannot be parsed, matches
        /// no range, or the result type has no flag rule. Ranges are evaluated at DateTime.Now, not
        /// at the result's entry date.
        /// </summary>
        public static string CalculateFlag(this M2MOrderTest test, string resultValue, string symbol, IUnitOfWork context)
        {
            switch (test.Test.ResultType)
            {
                case ResultType.List:
                case ResultType.Numeric:
                case ResultType.NumericList:
                case ResultType.Microbiology:
                case ResultType.Antibiotic:
                    var clinicalRangeRepository = context.GetRepository<ClinicalRangeNumeric>();
                    decimal parsedValue;
                    // decimal.TryParse uses the current culture here, so a value such as "5,2" may
                    // parse differently between cultures. Patient gender, age and the comparison
                    // symbol also pick the numeric range.
                    var flagNumeric = string.IsNullOrEmpty(resultValue) || !decimal.TryParse(resultValue, out parsedValue) ? null
                        : ClinicalRangeRepository.GetFlagFromResult(clinicalRangeRepository, test.Order.PatientGender, test.Order.Patient.Age(), test.TestId,
                            test.Test.ResultType, DateTime.Now, parsedValue, symbol);

                    if (flagNumeric == null)
                        return null;

                    return flagNumeric.Value.ValueToString();

                case ResultType.Alpha:
                    var clinicalRangeAlphaRepository = context.GetRepository<ClinicalRangeAlpha>();
                    // Alpha results are matched by their raw text, and the gender and age
                    // arguments are not used.
                    var flagAlpha = string.IsNullOrEmpty(resultValue) ? null
                        : ClinicalRangeRepository.GetFlagFromResult(clinicalRangeAlphaRepository, test.TestId, DateTime.Now, resultValue);

                    if (flagAlpha == null)
                        return null;

                    return EnumHelper.ValueToString(typeof(ResultFlagAlpha), flagAlpha.Value);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets ReferenceRange, MeasuringUnit and sometimes ClinicalRangeComment from the clinical
        /// range for the test's result type. Ranges are dated by the result entry date when there
        /// is one, otherwise by now.
        /// </summary>
        public static void RefreshUnitAndRange(this M2MOrderTest self, IRepository<ClinicalRangeNumeric> repoNumeric, IRepository<ClinicalRangeOpen> repoOpen, IRepository<ClinicalRangeAlpha> repoAlpha, IRepository<ClinicalRangeSpecificCut> repoSpecific, IUnitOfWork context)
        {
            // Open list tests keep whatever range and unit they already have.
            if (self.Test.ResultType == ResultType.OpenList)
            {
                return;
            }

            switch (self.Test.ResultType)
            {
                case ResultType.NumericList:
                case ResultType.List:
                case ResultType.Numeric:
                case ResultType.Microbiology:
                case ResultType.Antibiotic:
                    var clinicalRange = ClinicalRangeNumericHelper.GetMatchingClinicalRange(repoNumeric, self.Order.PatientGender, self.Order.Patient.Age(), self.TestId, self.GetResultEnteredDate() ?? DateTime.Now, context);

                    if (clinicalRange != null)
                    {
                        self.ReferenceRange = clinicalRange.ToCustomString();
                        self.MeasuringUnit = clinicalRange.MeasuringUnitName();
                        self.ClinicalRangeComment = clinicalRange.ReportComment;
                    }
                    else
                    {
                        // With no numeric range, range and unit are blanked but an earlier
                        // ClinicalRangeComment is kept.
                        self.ReferenceRange = self.MeasuringUnit = string.Empty;
                    }
                    break;
                case ResultType.Open:
                    self.ReferenceRange = "N/A";
                    var openRange = ClinicalRangeOpenHelper.GetMatchingClinicalRange(repoOpen, self.TestId, self.GetResultEnteredDate() ?? DateTime.Now);
                    self.MeasuringUnit = openRange != null ? openRange.MeasuringUnitName() : string.Empty;
                    if (openRange != null)
                    {
                        self.ClinicalRangeComment = openRange.ReportComment;
                    }
                    break;
                case ResultType.Alpha:
                case ResultType.AlphaNumeric:
                    // An existing ReferenceRange is kept for alpha types, and only null is turned
                    // into an empty string.
                    self.MeasuringUnit = "N/A";

                    if (self.ReferenceRange == null)
                        self.ReferenceRange = string.Empty;
                    break;

                case ResultType.SpecificCut:
                    // Cleared first, so if no cutoff is found both stay empty.
                    self.ReferenceRange = self.MeasuringUnit = string.Empty;
                    if (self.GetDecimalResult().HasValue)
                    {
                        var cutoff = ClinicalRangeSpecificCutHelper.GetBestClinicalRange(repoSpecific, self.TestId, self.GetDecimalResult().Value);
                        if (cutoff != null)
                        {
                            self.ReferenceRange = cutoff.VirtualCutoffWithoutMeasuringUnit();
                            self.MeasuringUnit = cutoff.MeasuringUnitValue();
                            self.ClinicalRangeComment = cutoff.InternalComment;
                        }
                    }
                    else
                    {
                        // With no numeric result, the active cutoff for this test with the lowest
                        // ResultComparer is shown as the default range.
                        var cutoffDefault = repoSpecific.GetActives().Where(c => c.TestId == self.TestId).OrderBy(c => c.ResultComparer).FirstOrDefault();
                        if (cutoffDefault != null)
                        {
                            self.ReferenceRange = cutoffDefault.VirtualCutoffWithoutMeasuringUnit();
                            self.MeasuringUnit = cutoffDefault.MeasuringUnitValue();
                            self.ClinicalRangeComment = cutoffDefault.InternalComment;
                        }
                    }
                    break;
                default:
                    self.ReferenceRange = self.MeasuringUnit = "N/A";
                    break;
            }
        }

        /// <summary>
        /// Does nothing when there is no valid run. Otherwise the run's flag is recomputed by
        /// TestRunHelper with this test's comparison symbol.
        /// </summary>
        public static void RefreshFlag(this M2MOrderTest self, IRepository<ClinicalRangeNumeric> repoNumeric, IRepository<ClinicalRangeAlpha> repoAlpha, IRepository<ClinicalRangeAlphaMicro> repoAlphaMicro, IRepository<ClinicalRangeSpecificCut> specificCutRepository, IUnitOfWork context)
        {
            var run = self.ValidRun;

            if (run == null)
                return;

            TestRunHelper.RefreshFlag(run, repoNumeric, repoAlpha, repoAlphaMicro, specificCutRepository, self.GetSymbol(), context);
        }

        /// <summary>
        /// Delta checking is done on the valid run. A test with no valid run is skipped.
        /// </summary>
        public static void RefreshDeltaCheck(this M2MOrderTest self)
        {
            var run = self.ValidRun;

            if (run == null)
                return;

            run.RefreshDeltaCheck();
        }

        /// <summary>
        /// Stores the matched alpha range's Id, as an invariant-culture string, in AlphaResultCode
        /// along with its report comment. Both are set to null when no range matches.
        /// </summary>
        public static void RefreshAlphaResultCode(this M2MOrderTest self, IRepository<ClinicalRangeAlpha> alphaRepository, IRepository<ClinicalRangeAlphaMicro> alphaMicroRepository)
        {
            // No result, or no entry date on the valid run, clears the code but leaves
            // ClinicalRangeComment unchanged.
            if (!self.HasResult() || !self.ValidRun.ResultEnteredDate.HasValue)
            {
                self.AlphaResultCode = null;
            }
            else
            {
                switch (self.Test.ResultType)
                {
                    case ResultType.Alpha:
                        var rangeAlpha = ClinicalRangeAlphaHelper.GetMatchingClinicalRange(alphaRepository, self.TestId, DateTime.Now, self.GetResult());
                        self.AlphaResultCode = rangeAlpha != null ? rangeAlpha.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                        self.ClinicalRangeComment = rangeAlpha != null ? rangeAlpha.ReportComment : null;
                        break;
                    case ResultType.AlphaNumeric:
                        // Alphanumeric results are matched against the alpha micro ranges, not the
                        // plain alpha ranges.
                        var rangeAlphaMicro = ClinicalRangeAlphaMicroHelper.GetMatchingClinicalRange(alphaMicroRepository, self.TestId, DateTime.Now, self.GetResult());
                        self.AlphaResultCode = rangeAlphaMicro != null ? rangeAlphaMicro.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                        self.ClinicalRangeComment = rangeAlphaMicro != null ? rangeAlphaMicro.ReportComment : null;
                        break;
                    default:
                        self.AlphaResultCode = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Both panels and profiles count as panels here.
        /// </summary>
        public static bool IsPanel(this Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest self)
        {
            return self.Test.Type == TestType.Panel || self.Test.Type == TestType.Profile;
        }
    }
}
