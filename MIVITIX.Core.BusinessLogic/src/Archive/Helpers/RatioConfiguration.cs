/*
 * Computes derived laboratory values, such as ratios, differences and estimates, from the numeric
 * results of other tests in the same order, and writes the value back to the ratio test. A static
 * list of configurations maps each RatioFormula value to the input item names it needs, a display
 * formula and an evaluator. The evaluator is numeric, numeric with the order as context, or
 * string-valued. The refresh helpers find the configuration for a ratio test, gather its inputs
 * through RatioFormulaItemTest links keyed by FormulaItemName, evaluate and store the result. They
 * then recurse into every ratio test in the order that uses this test as an input, so a value
 * feeding another ratio is recomputed before the one it feeds.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public class RatioConfiguration
    {

        /// <summary>
        /// Multiplier used both in the microalbumin/creatinine display text and in its calculation,
        /// so the two stay in step.
        /// </summary>
        private const int MicroalbuminFactor = 1000;

        /// <summary>
        /// Input item names; each must equal the FormulaItemName of a RatioFormulaItemTest link,
        /// because the refresh helpers key the results dictionary by that name and Evaluate looks
        /// values up by these strings.
        /// </summary>
        private const string bun = "BUN";
        private const string creatinineSerum = "Creatinine Serum";
        private const string creatinine = "Creatinine";
        private const string hdl = "HDL";
        private const string cholesterol = "Cholesterol";
        private const string triglycerides = "Triglycerides";
        private const string vldl = "VLDL";
        private const string albumin = "Albumin";
        private const string microalbumin = "Microalbumin";
        private const string globulin = "Globulin";
        private const string totalCalcium = "Total Calcium";
        private const string totalIron = "Total Iron";
        private const string uibc = "UIBC";
        private const string tibc = "TIBC";
        private const string tranferrin = "Transferrin";
        private const string creatinineUrine = "Creatinine Urine";
        private const string totalUrineVolume = "Total Urine Volume";
        private const string sodiumSerum = "Sodium Serum";
        private const string potasiumSerum = "Potasium Serum";
        private const string chloride = "Chloride";
        private const string carbonDioxide = "Carbon Dioxide";
        private const string totalProtein = "Total Protein";
        private const string dampResult = "damp Result";
        private const string lampResult = "lamp Result";
        private const string totalVolume = "Total Volume in mL";
        private const string totalUrineProtein = "Total Urine Protein";
        private const string nil = "NIL";
        private const string mit = "MIT";
        private const string tb1 = "TB1";
        private const string tb2 = "TB2";
        private const string a1c = "A1C";
        private const string totalTestosterone = "Total Testosterone";
        private const string shbg = "SHBG";
        private const string PositiveAlphaResult = "POSITIVE";
        private const string NegativeAlphaResult = "NEGATIVE";
        private const string IndeterminateAlphaResult = "INDETERMINATE";

        public RatioFormula RatioFormula { get; private set; }
        public string MathFormula { get; private set; }
        public List<string> FormulaTestsNames { get; private set; }

        /// <summary>
        /// At most one evaluator is expected per configuration; Evaluate tries StringEvaluateFunc
        /// first, then BasicEvaluateFunc, then ComplexEvaluateFunc, which alone also receives the
        /// order.
        /// </summary>
        private Func<Dictionary<string, decimal>, decimal?> BasicEvaluateFunc;
        private Func<Dictionary<string, decimal>, Order, decimal?> ComplexEvaluateFunc;
        /// <summary>
        /// Runs only from the TestRun refresh path, after Result is set, to fill the extra display
        /// columns of toxicology ratios.
        /// </summary>
        private Action<TestRun> ToxicologyColumnsRefresh;
        public Func<Dictionary<string, decimal>, string> StringEvaluateFunc;

        /// <summary>
        /// IsNormalRatio defaults to true, so a configuration is listed as normal unless its
        /// initializer turns it off, as the amphetamine isomer entry does.
        /// </summary>
        private bool IsToxicologyRatio;
        private bool IsNormalRatio = true;

        /// <summary>
        /// Returns the computed value as text, or an empty string when inputs are incomplete, no
        /// evaluator is set, or the evaluator returns null (for example on a zero divisor). Callers
        /// treat an empty string as "leave the stored result alone".
        /// </summary>
        public string Evaluate(Dictionary<string, decimal?> results, Order order)
        {
            // Because the count must equal FormulaTestsNames.Count and every name must be a key,
            // the key set must match the configured inputs exactly; an extra or missing item, or
            // any input without a value, yields an empty string.
            if (results == null || results.Count != DependingTestsCount || results.Any(x => !x.Value.HasValue) || FormulaTestsNames.Any(r => !results.ContainsKey(r)) || (this.BasicEvaluateFunc == null && this.ComplexEvaluateFunc == null && this.StringEvaluateFunc == null))
            {
                return "";
            }
            
            // A string evaluator, used by QuantiferonTb, wins over the numeric ones and returns
            // its text unchanged.
            if(this.StringEvaluateFunc != null)
            {
                return StringEvaluateFunc.Invoke(ToNotNullableDictionary(results));
            }

            // A null numeric result becomes an empty string; otherwise the decimal is formatted
            // with ToString, so 4.0 / 2.5 yields "1.6".
            return this.BasicEvaluateFunc == null ? (this.ComplexEvaluateFunc.Invoke(ToNotNullableDictionary(results), order)?.ToString() ?? string.Empty) : (this.BasicEvaluateFunc.Invoke(ToNotNullableDictionary(results))?.ToString() ?? string.Empty);
        }

        /// <summary>
        /// Used by Evaluate to require exactly this many inputs.
        /// </summary>
        public int DependingTestsCount { get { return FormulaTestsNames.Count; } }

        /// <summary>
        /// Human-readable name of the formula, obtained from EnumHelper for the configured
        /// RatioFormula value.
        /// </summary>
        public string RatioFormulaDisplay
        {
            get
            {
                return EnumHelper.RatioFormulaValueToString(this.RatioFormula);
            }
        }

        #region helpers

        /// <summary>
        /// Recomputes one ordered ratio test from the other non-cancelled tests in its order,
        /// stores it, refreshes its flag and delta check, then cascades to ratio tests that use
        /// this one as an input. Non-ratio tests and formulas without a configuration are ignored.
        /// </summary>
        public static void RefreshRatioTestResult(M2MOrderTest orderedRatioTest, IUnitOfWork context)
        {
            if (orderedRatioTest.Test.Type != TestType.RatioFormula)
            {
                return;
            }

            // Configuration is matched by the test's current RatioFormula; Ratios builds a fresh
            // list on each access.
            var ratioFormulaValue = orderedRatioTest.Test.RatioFormula;
            var ratio = Ratios.FirstOrDefault(r => r.RatioFormula == ratioFormulaValue);

            if (ratio == null)
            {
                return;
            }

            // Only links whose RatioFormula equals the test's current formula count, so links
            // stored for a different formula on the same test are ignored.
            var childs = context.GetRepository<RatioFormulaItemTest>().GetAll(false).Where(i => i.TestId == orderedRatioTest.Test.Id).Where(t => t.RatioFormula == ratioFormulaValue).ToList();

            // Maps each ordered input test to its FormulaItemName with its decimal result. When
            // Order is null the dictionary is null, Evaluate returns an empty string, and the
            // method stops at the check below.
            var results = orderedRatioTest.Order?.NotCancelledTests().Where(t => childs.Any(c => c.FormulaItemTestId == t.Test.Id))
                .ToDictionary(t => childs.First(c => c.FormulaItemTestId == t.Test.Id).FormulaItemName, t => t.GetDecimalResult());

            // The order is passed so the eGFR formulas can read patient age and gender.
            var result = ratio.Evaluate(results, orderedRatioTest.Order);

            // An empty result leaves the previous stored result, flags and dependants untouched.
            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            // Flag, delta check and release state are refreshed only after the new result is set,
            // since they are derived from it.
            orderedRatioTest.SetResult(result);


            // Evaluate Flag
            var clinicalRangesRepository = context.GetRepository<ClinicalRangeNumeric>();
            // RefreshFlag receives all four clinical range repositories: numeric, alpha, alpha
            // micro and specific cut.
            var alphaRepository = context.GetRepository<ClinicalRangeAlpha>();
            var alphaMicroRepository = context.GetRepository<ClinicalRangeAlphaMicro>();
            var SpecificCutRepository = context.GetRepository<ClinicalRangeSpecificCut>();

            
            M2MOrderTestHelper.RefreshFlag(orderedRatioTest, clinicalRangesRepository, alphaRepository, alphaMicroRepository, SpecificCutRepository ,context);

            // UnreleaseNormalResults is called after the flag and delta check are refreshed, once
            // the new result is in place.
            M2MOrderTestHelper.RefreshDeltaCheck(orderedRatioTest);
            orderedRatioTest.UnreleaseNormalResults();

            // Ratio tests that take this ratio as an input, for example Albumin/Globulin fed by a
            // calculated Globulin, are recomputed next, each through its own recursive call.
            var childrenRatios = GetRatioFormulaTargets(orderedRatioTest, context);

            if (childrenRatios == null)
            {
                return;
            }

            foreach (var ratioResult in childrenRatios)
            {
                RefreshRatioTestResult(ratioResult, context);
            }
        }

        /// <summary>
        /// Finds the non-cancelled tests in the same order whose ratio formula lists the given test
        /// as an input. The match requires the parent test's current RatioFormula to equal the
        /// link's formula. The result is a deferred LINQ query.
        /// </summary>
        public static IEnumerable<M2MOrderTest> GetRatioFormulaTargets(M2MOrderTest orderedTest, IUnitOfWork context)
        {
            var parentsTestsIds = context.GetRepository<RatioFormulaItemTest>().GetAll(false)
                .Where(r => r.FormulaItemTestId == orderedTest.Test.Id)
                .Where(r => r.Test.RatioFormula == r.RatioFormula)
                .Select(r => r.TestId).ToArray();

            return orderedTest.Order.NotCancelledTests().Where(m => parentsTestsIds.Contains(m.Test.Id));
        }

        /// <summary>
        /// TestRun counterpart of the order-based lookup; it searches the supplied list instead of
        /// the order's non-cancelled tests.
        /// </summary>
        public static IEnumerable<TestRun> GetRatioFormulaTargets(TestRun current, List<TestRun> allInOrder, IUnitOfWork context)
        {
            var parentsTestsIds = context.GetRepository<RatioFormulaItemTest>().GetAll(false)
                .Where(r => r.FormulaItemTestId == current.GetTest().Id)
                .Where(r => r.Test.RatioFormula == r.RatioFormula)
                .Select(r => r.TestId).ToArray();

            return allInOrder.Where(m => parentsTestsIds.Contains(m.GetTest().Id));
        }

        /// <summary>
        /// TestRun counterpart of the ordered-test refresh. It writes only Result and the
        /// toxicology columns, with no flag, delta or release handling, and cascades within
        /// allInOrder.
        /// </summary>
        public static void RefreshRatioTestResult(TestRun currentRatio, List<TestRun> allInOrder, IUnitOfWork context)
        {
            if (currentRatio.GetTest().Type != TestType.RatioFormula)
            {
                return;
            }

            // CreatinineClearance2 is excluded on this path before any configuration lookup.
            if (currentRatio.GetTest().RatioFormula == RatioFormula.CreatinineClearance2)
            {
                return;
            }

            var ratioFormulaValue = currentRatio.GetTest().RatioFormula;
            var ratio = Ratios.FirstOrDefault(r => r.RatioFormula == ratioFormulaValue);

            if (ratio == null)
            {
                return;
            }

            var childs = context.GetRepository<RatioFormulaItemTest>().GetAll(false).Where(i => i.TestId == currentRatio.GetTest().Id).Where(t =>t.RatioFormula == ratioFormulaValue).ToList();

            // Inputs come from every TestRun in allInOrder, with no cancellation filter.
            var results = allInOrder.Where(t => childs.Any(c => c.FormulaItemTestId == t.GetTest().Id))
                .ToDictionary(t => childs.First(c => c.FormulaItemTestId == t.GetTest().Id).FormulaItemName, t => t.GetDecimalResult());

            // With no order, the eGFR evaluators return null here, so those ratios are never
            // updated on this path.
            var result = ratio.Evaluate(results, null);

            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            // Result is set first because the toxicology refresh reads it back through
            // GetDecimalResult.
            currentRatio.Result = result;
            // Only the amphetamine isomer configuration sets this action; for the others the
            // null-conditional call does nothing.
            ratio.ToxicologyColumnsRefresh?.Invoke(currentRatio);

            var childrenRatios = GetRatioFormulaTargets(currentRatio, allInOrder, context);

            if (childrenRatios == null)
            {
                return;
            }

            foreach (var ratioResult in childrenRatios)
            {
                RefreshRatioTestResult(ratioResult, allInOrder, context);
            }
        }

        #endregion

        /// <summary>
        /// Each property builds a new list, so callers may modify it without affecting the shared
        /// configuration set.
        /// </summary>
        public static List<RatioConfiguration> Ratios => _ratios.ToList();
        /// <summary>
        /// NormalRatios leaves out only the amphetamine isomer entry, which is also the only member
        /// of ToxicologyRatios.
        /// </summary>
        public static List<RatioConfiguration> NormalRatios => _ratios.Where(r => r.IsNormalRatio).ToList();
        public static List<RatioConfiguration> ToxicologyRatios => _ratios.Where(r => r.IsToxicologyRatio).ToList();

        /// <summary>
        /// Unwraps every value. Evaluate calls this only after confirming that all values are
        /// present, so .Value does not meet a null.
        /// </summary>
        private static Dictionary<string, decimal> ToNotNullableDictionary(Dictionary<string, decimal?> results)
        {
            var newDictionary = new Dictionary<string, decimal>();
            foreach (var item in results)
            {
                newDictionary.Add(item.Key, item.Value.Value);
            }

            return newDictionary;
        }

        /// <summary>
        /// Shared, static configuration table; lookups take the first entry whose RatioFormula
        /// matches.
        /// </summary>
        private static List<RatioConfiguration> _ratios = new List<RatioConfiguration>
        {
            new RatioConfiguration
            {
                // Example: albumin 4.0 and globulin 2.5 give 1.6; a zero globulin returns null,
                // which Evaluate turns into an empty string.
                RatioFormula = RatioFormula.AlbuminGlobulinRatio,
                MathFormula = "Albumin ÷ Globulin",
                FormulaTestsNames = new List<string> { albumin, globulin },
                BasicEvaluateFunc = results =>
                {
                    if (results[globulin] == 0)
                    {
                        return null;
                    }

                    return results[albumin] / results[globulin];
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.AnionGap,
                MathFormula = "Sodium Serum + Potasium Serum - Chloride - Carbon Dioxide",
                FormulaTestsNames = new List<string> { sodiumSerum, potasiumSerum, chloride, carbonDioxide },
                BasicEvaluateFunc = results => results[sodiumSerum] + results[potasiumSerum] - results[chloride] - results[carbonDioxide]
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.BunCreatinineRatio,
                MathFormula = "BUN ÷ Creatinine Serum",
                FormulaTestsNames = new List<string> { bun, creatinineSerum },
                BasicEvaluateFunc = results =>
                {
                    // A zero creatinine returns null instead of dividing by zero, so the stored
                    // result is left unchanged.
                    if (results[creatinineSerum] == 0)
                    {
                        return null;
                    }

                    return results[bun] / results[creatinineSerum];
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.CreatinineClearance,
                MathFormula = "Creatinine Urine x Total Urine Volume ÷ (Creatinine Serum x 1440)",
                FormulaTestsNames = new List<string> { creatinineUrine, totalUrineVolume, creatinineSerum },
                BasicEvaluateFunc = results =>
                {
                    if (results[creatinineSerum] == 0)
                    {
                        return null;
                    }

                    // Example: urine creatinine 100, volume 1440 and serum creatinine 1.0 give 100
                    // × 1440 / (1.0 × 1440) = 100.
                    return results[creatinineUrine] * results[totalUrineVolume] / (results[creatinineSerum] * 1440m);
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.EstimatedGfr,
                MathFormula = "186 x (Creatinine Serum ^ -1.154) x (Age ^ -0.203) x (0.742 if Female)",
                FormulaTestsNames = new List<string> { creatinineSerum },
                ComplexEvaluateFunc = (results, order) =>
                {
                    // Requires an order, a non-zero creatinine, a gender string longer than one
                    // character after trimming, and a known patient age; otherwise it returns
                    // null.
                    if (order == null || results[creatinineSerum] == 0 || string.IsNullOrEmpty(order.PatientGender) || order.PatientGender.Trim().Length <= 1 || order.Patient.Age() is null)
                    {
                        return null;
                    }

                    // Computed in double and cast to decimal. The age in years is raised to at
                    // least 1, so a missing or zero year count uses 1. Example: creatinine 1.0 at
                    // age 50 gives about 186 × 0.452 ≈ 84.1, and about 62.4 for a female.
                    return (decimal)(186d * Math.Pow((double)results[creatinineSerum], -1.154) * Math.Pow(Math.Max(order.Patient.Age().Years ?? 0, 1), -0.203) * (EnumHelper.StringToValue<Gender>(order.PatientGender) == Gender.Female ? 0.742 : 1d));
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.EstimatedGfrAfricanAmerican,
                MathFormula = "186 x (Creatinine Serum ^ -1.154) x (Age ^ -0.203) x (0.742 if Female) x 1.212",
                FormulaTestsNames = new List<string> { creatinineSerum },
                ComplexEvaluateFunc = (results, order) =>
                {
                    if (order == null || results[creatinineSerum] == 0 || string.IsNullOrEmpty(order.PatientGender) || order.PatientGender.Trim().Length <= 1 || order.Patient.Age() is null)
                    {
                        return null;
                    }

                    // Same as the previous estimate with an extra factor of 1.212; for creatinine
                    // 1.0 at age 50 that is about 101.9, or about 75.6 for a female.
                    return (decimal)(186d * Math.Pow((double)results[creatinineSerum], -1.154) * Math.Pow(Math.Max(order.Patient.Age().Years ?? 0, 1), -0.203) * 1.212 * (EnumHelper.StringToValue<Gender>(order.PatientGender) == Gender.Female ? 0.742 : 1d));
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.Globulin,
                MathFormula = "Total Protein - Albumin",
                FormulaTestsNames = new List<string> { totalProtein, albumin },
                BasicEvaluateFunc = results => results[totalProtein] - results[albumin]
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.CholesterolHdlRatio,
                MathFormula = "Cholesterol ÷ HDL",
                FormulaTestsNames = new List<string> { cholesterol, hdl },
                BasicEvaluateFunc = results =>
                {
                    // A zero HDL returns null; otherwise, for example, cholesterol 200 over HDL 50
                    // gives 4.
                    if (results[hdl] == 0)
                    {
                        return null;
                    }

                    return results[cholesterol] / results[hdl];
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.CorrectedCalcium,
                MathFormula = "Total Calcium + 0.8 x (4.0 - Albumin)",
                FormulaTestsNames = new List<string> { totalCalcium, albumin },
                BasicEvaluateFunc = results => results[totalCalcium] + 0.8m * (4m - results[albumin])
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.Ldl,
                MathFormula = "Cholesterol - (HDL + VLDL)",
                FormulaTestsNames = new List<string> { cholesterol, hdl, vldl },
                BasicEvaluateFunc = results => results[cholesterol] - results[hdl] - results[vldl]
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.MicroalbuminCreatinineRatio,
                MathFormula = $"{microalbumin} x {MicroalbuminFactor} ÷ {creatinine}",
                FormulaTestsNames = new List<string> { microalbumin, creatinine },
                BasicEvaluateFunc = results =>
                {
                    if (results[creatinine] == 0)
                    {
                        return null;
                    }

                    // Example: microalbumin 30 and creatinine 100 give 30 × 1000 / 100 = 300.
                    return results[microalbumin] * MicroalbuminFactor / results[creatinine];
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.MicroalbuminCreatininePercent,
                MathFormula = "Microalbumin x 100 ÷ Creatinine",
                FormulaTestsNames = new List<string> { microalbumin, creatinine },
                BasicEvaluateFunc = results =>
                {
                    if (results[creatinine] == 0)
                    {
                        return null;
                    }

                    // Same inputs as the ratio above, scaled by 100 instead; 30 and 100 give 30.
                    return results[microalbumin] * 100m / results[creatinine];
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.Tibc,
                MathFormula = "Total Iron + UIBC",
                FormulaTestsNames = new List<string> { totalIron, uibc },
                BasicEvaluateFunc = results => results[totalIron] + results[uibc]
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.TibcFromTransferrin,
                MathFormula = "1.43 x Transferrin",
                FormulaTestsNames = new List<string> { tranferrin },
                BasicEvaluateFunc = results => 1.43m * results[tranferrin]
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.IronSaturation,
                MathFormula = "(Total Iron x 100) ÷ TIBC",
                FormulaTestsNames = new List<string> { totalIron, tibc },
                BasicEvaluateFunc = results =>
                {
                    if (results[tibc] == 0)
                    {
                        return null;
                    }

                    // Example: total iron 100 and TIBC 300 give 10000 / 300 ≈ 33.33; a zero TIBC
                    // returns null.
                    return results[totalIron] * 100m / results[tibc];
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.Vldl,
                MathFormula = "Triglycerides ÷ 5",
                FormulaTestsNames = new List<string> { triglycerides },
                BasicEvaluateFunc = results => results[triglycerides] / 5m
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.AmphetamineIsomerRatio,
                IsToxicologyRatio = true,
                IsNormalRatio = false,
                MathFormula = "damp Result x 100 ÷ lamp Result",
                FormulaTestsNames = new List<string> { dampResult, lampResult },
                BasicEvaluateFunc = results =>
                {
                    if (results[lampResult] == 0)
                    {
                        return null;
                    }

                    // The absolute value is taken before flooring, so the result is a non-negative
                    // whole number; damp 30 and lamp 70 give 3000 / 70 ≈ 42.86, stored as 42.
                    return Math.Floor(Math.Abs(results[dampResult] * 100m / results[lampResult]));
                },
                ToxicologyColumnsRefresh = x =>
                {
                    // The ratio is shown with a percent sign in both report columns, for example
                    // "42%", while flag and cutoff are cleared.
                    x.ReportAs = x.GetDecimalResult().ToString() + "%";
                    x.Flag = "";
                    x.SpecialResult = x.GetDecimalResult().ToString() + "%";
                    x.Cutoff = "";
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.TotalUrineProtein,
                IsNormalRatio = true,
                MathFormula = "(Total Volume in mL x 0.01) x Total Urine Protein",
                FormulaTestsNames = new List<string> { totalVolume, totalUrineProtein },
                BasicEvaluateFunc = results => results[totalVolume] * 0.01m * results[totalUrineProtein]
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.QuantiferonTb,
                MathFormula = "See our knowledge base to learn how this result is calculated.",
                FormulaTestsNames = new List<string>(4) { tb1, tb2, mit, nil },
                StringEvaluateFunc = results =>
                {
                    // A nil value above 8 short-circuits to INDETERMINATE before any difference is
                    // examined.
                    if (results[nil] > 8m)
                    {
                        return IndeterminateAlphaResult;
                    }

                    // Each TB tube is compared against nil; the positive threshold is both at
                    // least 0.35 and at least a quarter of nil.
                    var nilQuarter = results[nil] * 0.25m;
                    var tb1Difference = results[tb1] - results[nil];
                    var tb2Difference = results[tb2] - results[nil];
                    var mitogenDifference = results[mit] - results[nil];

                    // Example: nil 0.2 makes the quarter 0.05; TB1 of 0.6 gives a difference of
                    // 0.4, which passes both limits, so the result is POSITIVE.
                    if (tb1Difference >= 0.35m && tb1Difference >= nilQuarter)
                    {
                        return PositiveAlphaResult;
                    }

                    if (tb2Difference >= 0.35m && tb2Difference >= nilQuarter)
                    {
                        return PositiveAlphaResult;
                    }

                    // Reached only when neither TB tube is positive; a mitogen response less than
                    // 0.5 above nil makes the result INDETERMINATE instead of NEGATIVE.
                    if (!(mitogenDifference >= 0.5m))
                    {
                        return IndeterminateAlphaResult;
                    }

                    // Example: nil 0.2, both TB tubes at 0.3 and mitogen 5.0 give differences of
                    // 0.1, 0.1 and 4.8, so the result is NEGATIVE.
                    return NegativeAlphaResult;
                }
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.EstimatedAverageGlucose,
                IsNormalRatio = true,
                MathFormula = "28.7 x A1C - 46.7",
                FormulaTestsNames = new List<string> { a1c },
                BasicEvaluateFunc = results => 28.7m * results[a1c] - 46.7m
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.FreeTestosterone,
                IsNormalRatio = true,
                FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in pg/mL)"
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.FreeTestosteronePercent,
                IsNormalRatio = true,
                FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in %)"
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.FreeTestosterone2,
                IsNormalRatio = true,
                FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in pg/mL)"
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.FreeTestosteronePercent2,
                IsNormalRatio = true,
                FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin },
                MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in %)"
            },
            new RatioConfiguration
            {
                RatioFormula = RatioFormula.BioavailableTestosterone,
                IsNormalRatio = true,
                MathFormula = "Calculated from Total Testosterone, SHBG and Albumin (result in ng/dL)",
                FormulaTestsNames = new List<string> { totalTestosterone, shbg, albumin }
            }
        };
    }
}
