/*
 * Computes derived laboratory results from other results of the same order, using a fixed table of
 * formula definitions. Each definition ties a RatioFormula value to its input names, display text
 * and a calculation delegate. RefreshM2MTests and RefreshToxicologyTests find the definition for a
 * test and load the RatioFormulaItemTest rows that map input test ids to the definition's input
 * names. They build a name-to-value dictionary and pass it to CalculateFormulaResult, which
 * returns the value as text or an empty string. The order path then stores the result, refreshes
 * flags and delta checks, and recurses into formula tests that use this test as an input. The
 * toxicology path parses the text back into DecimalResult and lets the definition's applyResult
 * adjust the reporting fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using LIS.Properties;

namespace App.Billing
{
    /// <summary>
    /// A definition can only be filled in from inside this class, because every field and property
    /// setter is private. Callers reach the shared instances through AllFormulas, EnabledFormulas
    /// and SpecialFormulas.
    /// </summary>
    internal class RatioFormulaDefinition {
        private const string BunTestName = "BUN";
        private const string CreatinineSerumTestName = "Creatinine Serum";
        private const string CreatinineTestName = "Creatinine";
        private const string HdlTestName = "HDL";
        private const string CholesterolTestName = "Cholesterol";
        private const string TriglyceridesTestName = "Triglycerides";
        private const string VldlTestName = "VLDL";
        private const string AlbuminTestName = "Albumin";
        private const string MicroalbuminTestName = "Microalbumin";
        private const string GlobulinTestName = "Globulin";
        private const string TotalCalciumTestName = "Total Calcium";
        private const string TotalIronTestName = "Total Iron";
        private const string UibcTestName = "UIBC";
        private const string TibcTestName = "TIBC";
        private const string TransferrinTestName = "Transferrin";
        private const string CreatinineUrineTestName = "Creatinine Urine";
        private const string TotalUrineVolumeTestName = "Total Urine Volume";
        private const string SodiumSerumTestName = "Sodium Serum";
        private const string PotassiumSerumTestName = "Potasium Serum";
        private const string ChlorideTestName = "Chloride";
        private const string CarbonDioxideTestName = "Carbon Dioxide";
        private const string TotalProteinTestName = "Total Protein";
        private const string DampResultTestName = "damp Result";
        private const string LampResultTestName = "lamp Result";

        /// <summary>
        /// Marks definitions returned by SpecialFormulas; in the table only IronSaturation sets it.
        /// </summary>
        private bool isSpecial;

        /// <summary>
        /// Calculation that needs only the input-name map. CalculateFormulaResult uses it whenever
        /// it is set, and falls back to calculateWithOrder only when it is null. A null return
        /// means the inputs give no value, for example a zero divisor, and becomes an empty result.
        /// </summary>
        private System.Func<System.Collections.Generic.Dictionary<string, decimal>, System.Nullable<decimal>> calculate;

        /// <summary>
        /// Calculation that also reads patient data from the order; the eGFR and eGFRAA entries set
        /// this instead of calculate. Their lambdas read order.PatientGender and order.Patient
        /// directly, so they need a non-null order.
        /// </summary>
        private System.Func<System.Collections.Generic.Dictionary<string, decimal>, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, System.Nullable<decimal>> calculateWithOrder;

        /// <summary>
        /// Optional post-processing applied to a toxicology test once its DecimalResult is set.
        /// Only RefreshToxicologyTests invokes it, so the order-based path never uses it.
        /// </summary>
        private System.Action<MIVITIX.Core.BusinessLogic.Interfaces.IToxicologyTest> applyResult;

        /// <summary>
        /// Defaults to true. A definition with false is left out of EnabledFormulas but is still
        /// found through AllFormulas, which both refresh methods search.
        /// </summary>
        private bool isEnabled = true;

        public MIVITIX.Core.Shared.Enums.RatioFormula RatioFormula {
            get;
            private set;
        }

        /// <summary>
        /// Display text for the formula; none of the calculation code reads it.
        /// </summary>
        public string MathFormula {
            get;
            private set;
        }

        /// <summary>
        /// Input names that the calculation delegate indexes in the dictionary.
        /// CalculateFormulaResult requires the supplied keys to match this list exactly, and its
        /// length is TestCount.
        /// </summary>
        public System.Collections.Generic.List<string> FormulaTestsNames {
            get;
            private set;
        }

        /// <summary>
        /// Returns the formula value as text, or an empty string when the input fails any check or
        /// the delegate returns null. Keys are input names from FormulaTestsNames, and values are
        /// the input tests' decimal results.
        /// </summary>
        public string CalculateFormulaResult(System.Collections.Generic.Dictionary<string, System.Nullable<decimal>> results, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order)
        {
            // Input is accepted only when it holds exactly the listed names, each with a value:
            // equal counts plus every listed name being present rule out extra or misspelled keys.
            // For example, a two-input ratio given one result, or two results where one is null,
            // yields empty text rather than a partial calculation. A null dictionary, which
            // RefreshM2MTests passes when the test has no order, also yields empty text.
            if ((((results == null) || (results.Count != this.TestCount)) || (results.Any((System.Collections.Generic.KeyValuePair<string, System.Nullable<decimal>> result) => !result.Value.HasValue))) || (FormulaTestsNames.Any((string testName) => !results.ContainsKey(testName)) || ((calculate == null) && (calculateWithOrder == null)))) {
                return "";
            }
            // ToDecimalValues unwraps the nullables, which the check above has proven non-null.
            // calculate takes precedence when both delegates are set.
            decimal? nullable = calculate == null ? calculateWithOrder(ToDecimalValues(results), order) : calculate(ToDecimalValues(results));
            // The parameterless decimal ToString formats with the current culture, the same
            // culture decimal.TryParse uses when RefreshToxicologyTests reads the text back.
            return nullable.HasValue ? nullable.GetValueOrDefault().ToString() : string.Empty;
        }

        /// <summary>
        /// Used by CalculateFormulaResult to reject dictionaries with more or fewer entries than
        /// the formula has inputs.
        /// </summary>
        public int TestCount  {
            get {
                return this.FormulaTestsNames.Count;
            }
        }

        /// <summary>
        /// Recomputes a Formula-type order test from the other tests in its order, stores the
        /// result with its flags and delta check, then refreshes each formula test that takes this
        /// test as an input.
        /// </summary>
        public static void RefreshM2MTests(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest m2mTest, MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork)
        {
            // Non-formula tests have nothing to compute. This also ends recursion for any
            // follow-up test that is not a Formula type.
            if (m2mTest.Test.Type != MIVITIX.Core.Shared.Enums.TestType.Formula) {
                return;
            }
            MIVITIX.Core.Shared.Enums.RatioFormula targetRatio = m2mTest.Test.RatioFormula;
            // The search runs over a fresh copy of the table, disabled definitions included. A
            // RatioFormula with no definition leaves the test unchanged.
            RatioFormulaDefinition formula = AllFormulas.FirstOrDefault<RatioFormulaDefinition>((RatioFormulaDefinition definition) => definition.RatioFormula.Equals(targetRatio));
            if (formula == null) {
                return;
            }
            MIVITIX.Core.Shared.Enums.RatioFormula itemRatio = targetRatio;
            // Loads the mapping rows for this formula test: each row links one input test id
            // (FormulaItemTestId) to the input name the definition expects (FormulaItemName). Rows
            // recorded under a different RatioFormula for the same test are filtered out, so they
            // do not feed the calculation.
            System.Collections.Generic.List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest> formulaItems = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest>().GetAll(false).Where(item => item.TestId == m2mTest.Test.Id).Where(item => (int)item.RatioFormula == (int)itemRatio).ToList();
            // Only not-cancelled tests in the order whose test id is mapped are used, each keyed
            // by its row's FormulaItemName. When several rows map the same input test, First takes
            // the earliest row's name. ToDictionary throws ArgumentException if two order tests
            // end up with the same name, for example the same input test ordered twice. With no
            // order, the dictionary is null and the result is empty.
            string result = formula.CalculateFormulaResult(m2mTest.Order?.NotCancelledTests().Where(test => formulaItems.Any((MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest item) => item.FormulaItemTestId == test.Test.Id)).ToDictionary(test => formulaItems.First(item => item.FormulaItemTestId == test.Test.Id).FormulaItemName, test => test.GetDecimalResult()), m2mTest.Order);
            // SetResult is called even with an empty result, unlike the toxicology path, which
            // returns early and keeps the previous value.
            m2mTest.SetResult(result);
            // The flag and delta-check refreshes run after SetResult, so they see the newly
            // computed value.
            IRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeNumeric> numericRanges = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeNumeric>();
            IRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeAlpha> alphaRanges = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeAlpha>();
            IRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeAlphaMicro> alphaMicroRanges = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeAlphaMicro>();
            IRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeSpecificCut> specificCutRanges = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeSpecificCut>();
            M2MOrderTestHelper.RefreshFlag(m2mTest, numericRanges, alphaRanges, alphaMicroRanges, specificCutRanges, unitOfWork);
            M2MOrderTestHelper.RefreshDeltaCheck(m2mTest);
            m2mTest.UnreleaseNormalResults();
            /*
             * Set dependet tests results
             */
            var followUpTests = GetM2MFollowUpTests(m2mTest, unitOfWork);
            // Follow-up tests are refreshed depth first after this one, so when formula B uses
            // formula A's result, B sees A's new value. The mapping configuration must not let a
            // formula depend on itself, directly or through other formulas, because each step
            // calls back into this method with no record of tests already visited.
            if (followUpTests != null) {
                foreach(var followUpTest in followUpTests) {
                    RefreshM2MTests(followUpTest, unitOfWork);
                }
            }
        }

        /// <summary>
        /// Returns the not-cancelled tests in the same order whose formulas list this test as an
        /// input. Only mapping rows whose RatioFormula equals the owning test's current
        /// RatioFormula are counted. The returned sequence is lazy and filters the order's tests
        /// only when enumerated.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest> GetM2MFollowUpTests(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest m2mTest, MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork)
        {
            List<int> testIds = unitOfWork.GetRepository<RatioFormulaItemTest>().GetAll(false).Where(item => item.FormulaItemTestId == m2mTest.Test.Id && (int)item.Test.RatioFormula == (int)item.RatioFormula).Select(item => item.TestId).ToList();
            return m2mTest.Order.NotCancelledTests().Where(test => testIds.Contains(test.Test.Id));
        }

        public static System.Collections.Generic.IEnumerable<MIVITIX.Core.BusinessLogic.Interfaces.IToxicologyTest> GetToxicologyFollowUpTests(MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork, int testId)
        {
            System.Collections.Generic.List<int> testIds = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest>().GetAll(false).Where(item => item.FormulaItemTestId == testId && (int)item.Test.RatioFormula == (int)item.RatioFormula).Select(item => item.TestId).ToList();
            return null;
        }
        
        /// <summary>
        /// Recomputes a ToxicologyFormula test from the sibling tests passed in toxTests rather
        /// than from an order. It writes DecimalResult and then lets the definition adjust the
        /// reporting fields.
        /// </summary>
        public static void RefreshToxicologyTests(MIVITIX.Core.BusinessLogic.Interfaces.IToxicologyTest toxTest, System.Collections.Generic.List<MIVITIX.Core.BusinessLogic.Interfaces.IToxicologyTest> toxTests, MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork)
        {
            if (toxTest.Type != MIVITIX.Core.Shared.Enums.TestType.ToxicologyFormula) {
                return;
            }
            // Tests with no formula chosen are skipped before the table lookup.
            if (toxTest.RatioFormula == null) {
                return;
            }
            MIVITIX.Core.Shared.Enums.RatioFormula targetRatio = toxTest.RatioFormula.Value;
            RatioFormulaDefinition formula = AllFormulas.FirstOrDefault<RatioFormulaDefinition>((RatioFormulaDefinition definition) => definition.RatioFormula.Equals(targetRatio));
            if (formula == null) {
                return;
            }
            MIVITIX.Core.Shared.Enums.RatioFormula itemRatio = targetRatio;
            // The same mapping-row filter as the order path, keyed by the toxicology test's
            // TestId.
            System.Collections.Generic.List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest> formulaItems = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest>().GetAll(false).Where(item => item.TestId == toxTest.TestId).Where(item => (int)item.RatioFormula == (int)itemRatio).ToList();
            // Builds the input map from toxTests by test id, so the values are whatever
            // DecimalResult those objects hold now. A repeated input name throws here as it does
            // in RefreshM2MTests.
            string result = formula.CalculateFormulaResult(toxTests.Where(test => formulaItems.Any((MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.RatioFormulaItemTest item) => item.FormulaItemTestId == test.TestId)).ToDictionary(test => formulaItems.First(item => item.FormulaItemTestId == test.TestId).FormulaItemName, test => test.DecimalResult), null);
            // An empty result leaves DecimalResult and the reporting fields as they were.
            if (string.IsNullOrEmpty(result)) {
                return;
            }
            // The text from CalculateFormulaResult is parsed back under the same current culture;
            // text that does not parse stores null.
            toxTest.DecimalResult = (decimal.TryParse(result, out decimal parsed) ? new decimal?(parsed) : new decimal?());
            // applyResult runs after DecimalResult is assigned, because the IronSaturation handler
            // builds its report text from that value.
            formula.applyResult?.Invoke(toxTest);
            var followUpTests = GetToxicologyFollowUpTests(unitOfWork, toxTest.TestId);
            if (followUpTests == null) {
                return;
            }
            foreach(var followUpTest in followUpTests) {
                RefreshToxicologyTests(followUpTest, toxTests, unitOfWork);
            }
        }
        
        /// <summary>
        /// Each of these properties returns a new list, so callers can reorder or change it without
        /// touching the static table. The definitions inside are the shared instances.
        /// </summary>
        public static System.Collections.Generic.List<RatioFormulaDefinition> AllFormulas {
            get {return formulas.ToList();}
        }

        /// <summary>
        /// Excludes definitions whose isEnabled is false; in the table only IronSaturation is
        /// disabled.
        /// </summary>
        public static System.Collections.Generic.List<RatioFormulaDefinition> EnabledFormulas {
            get {return formulas.Where((RatioFormulaDefinition definition) => definition.isEnabled).ToList();}
        }

        /// <summary>
        /// Only IronSaturation has isSpecial set, so this returns a one-element list.
        /// </summary>
        public static System.Collections.Generic.List<RatioFormulaDefinition> SpecialFormulas {
            get {return formulas.Where((RatioFormulaDefinition definition) => definition.isSpecial).ToList();}
        }

        /// <summary>
        /// Unwraps each value. Value throws InvalidOperationException on a null entry, which
        /// CalculateFormulaResult rules out before calling this.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, decimal> ToDecimalValues(System.Collections.Generic.Dictionary<string, System.Nullable<decimal>> results)
        {
            System.Collections.Generic.Dictionary<string, decimal> values = new System.Collections.Generic.Dictionary<string, decimal>();
            foreach (System.Collections.Generic.KeyValuePair<string, System.Nullable<decimal>> result in results) {
                values.Add(result.Key, result.Value.Value);
            }
            return values;
        }

        /// <summary>
        /// Static table searched by both refresh methods; the lookup takes the first entry with a
        /// matching RatioFormula. Each entry's FormulaTestsNames must hold the same resource keys
        /// its lambda indexes, or a KeyNotFoundException follows once validation passes.
        /// MathFormula values are built once, when the type initializes, so the Acr display text
        /// keeps the MicroalbuminFactor read at that time, while its lambda reads the setting on
        /// each call. Subtraction entries follow list order: Ion gives a + b − c − d, so 140, 4,
        /// 100 and 24 give 20.
        /// </summary>
        private static readonly System.Collections.Generic.List<RatioFormulaDefinition> formulas = new System.Collections.Generic.List<RatioFormulaDefinition> {
            new RatioFormulaDefinition {
                    // Ratio entries like this one guard their divisor: a zero second input yields
                    // null, so CalculateFormulaResult returns empty text instead of throwing
                    // DivideByZeroException; inputs 4 and 2 give 2. CreatinineClearance evaluates
                    // left to right as ((a × b) / c) × 1440, so 2, 3 and 6 give 1440. The eGFR
                    // entries need gender text longer than one character after trimming and a
                    // known age. Years are raised to at least 1 so Math.Pow never gets 0, whose
                    // negative power is infinity and would overflow the decimal cast. Female
                    // gender multiplies by 0.742.
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.AlbuminGlobulinRatio,
                    MathFormula = ResourceStrings.GetString2(10260),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(10297), ResourceStrings.GetString2(10312)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(10312)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(10297)] / results[ResourceStrings.GetString2(10312)]) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.Ion,
                    MathFormula = ResourceStrings.GetString2(10329),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(10444), ResourceStrings.GetString2(10469), ResourceStrings.GetString2(10498), ResourceStrings.GetString2(10515)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(results[ResourceStrings.GetString2(10444)] + results[ResourceStrings.GetString2(10469)] - results[ResourceStrings.GetString2(10498)] - results[ResourceStrings.GetString2(10515)]))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.BunCreatinineRatio,
                    MathFormula = ResourceStrings.GetString2(10544),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(10589), ResourceStrings.GetString2(10596)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(10596)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(10589)] / results[ResourceStrings.GetString2(10596)]) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.CreatinineClearance,
                    MathFormula = ResourceStrings.GetString2(10629),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(10761), ResourceStrings.GetString2(10794), ResourceStrings.GetString2(10596)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(10596)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(10761)] * results[ResourceStrings.GetString2(10794)] / results[ResourceStrings.GetString2(10596)] * 1440m) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.eGFR,
                    MathFormula = ResourceStrings.GetString2(10831),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(10596)},
                    calculateWithOrder = (System.Collections.Generic.Dictionary<string, decimal> results, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order) => ((results[ResourceStrings.GetString2(10596)] != decimal.Zero) && !string.IsNullOrEmpty(order.PatientGender) && (order.PatientGender.Trim().Length > 1) && (order.Patient.Age() != null)) ? new decimal?((decimal)(186.0 * Math.Pow((double)results[ResourceStrings.GetString2(10596)], -1.154) * Math.Pow(Math.Max(order.Patient.Age().Years ?? 0, 1), -0.203) * (EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.Gender>(order.PatientGender) == MIVITIX.Core.Shared.Enums.Gender.Female ? 0.742 : 1))) : null},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.eGFRAA,
                    MathFormula = ResourceStrings.GetString2(10973),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(10596)},
                    calculateWithOrder = (System.Collections.Generic.Dictionary<string, decimal> results, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order) => ((results[ResourceStrings.GetString2(10596)] != decimal.Zero) && !string.IsNullOrEmpty(order.PatientGender) && (order.PatientGender.Trim().Length > 1) && (order.Patient.Age() != null)) ? new decimal?((decimal)(186.0 * Math.Pow((double)results[ResourceStrings.GetString2(10596)], -1.154) * Math.Pow(Math.Max(order.Patient.Age().Years ?? 0, 1), -0.203) * 1.212 * (EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.Gender>(order.PatientGender) == MIVITIX.Core.Shared.Enums.Gender.Female ? 0.742 : 1))) : null},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.Globulin,
                    MathFormula = ResourceStrings.GetString2(11131),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11178), ResourceStrings.GetString2(10297)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(results[ResourceStrings.GetString2(11178)] - results[ResourceStrings.GetString2(10297)]))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.CholesterolHDLRatio,
                    MathFormula = ResourceStrings.GetString2(11205),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11240), ResourceStrings.GetString2(11263)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(11263)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(11240)] / results[ResourceStrings.GetString2(11263)]) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.CorrectedCalcium,
                    MathFormula = ResourceStrings.GetString2(11270),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11345), ResourceStrings.GetString2(10297)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(results[ResourceStrings.GetString2(11345)] + 0.8m * (4m - results[ResourceStrings.GetString2(10297)])))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.CholesterolLDL,
                    MathFormula = ResourceStrings.GetString2(11372),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11240), ResourceStrings.GetString2(11263), ResourceStrings.GetString2(11425)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(results[ResourceStrings.GetString2(11240)] - results[ResourceStrings.GetString2(11263)] - results[ResourceStrings.GetString2(11425)]))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.Acr,
                    MathFormula = string.Format(ResourceStrings.GetString2(11434), ResourceStrings.GetString2(11465), Settings.Default.MicroalbuminFactor, ResourceStrings.GetString2(11490)),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11465), ResourceStrings.GetString2(11490)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(11490)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(11465)] * (decimal)Settings.Default.MicroalbuminFactor / results[ResourceStrings.GetString2(11490)]) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.Uacr1,
                    MathFormula = ResourceStrings.GetString2(11511),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11465), ResourceStrings.GetString2(11490)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(11490)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(11465)] * 100m / results[ResourceStrings.GetString2(11490)]) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.TotalProtein,
                    MathFormula = ResourceStrings.GetString2(11574),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11609), ResourceStrings.GetString2(11630)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(results[ResourceStrings.GetString2(11609)] + results[ResourceStrings.GetString2(11630)]))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.Acrc,
                    MathFormula = ResourceStrings.GetString2(11639),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11676)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(1.43m * results[ResourceStrings.GetString2(11676)]))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.ProtienAlbuminRatio,
                    MathFormula = ResourceStrings.GetString2(11699),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11609), ResourceStrings.GetString2(11750)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(11750)] != decimal.Zero) ? new decimal?(results[ResourceStrings.GetString2(11609)] * 100m / results[ResourceStrings.GetString2(11750)]) : null)},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.VLDL,
                    MathFormula = ResourceStrings.GetString2(11759),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11794)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => (new decimal?(results[ResourceStrings.GetString2(11794)] / 5m))},

            new RatioFormulaDefinition {
                    RatioFormula = MIVITIX.Core.Shared.Enums.RatioFormula.IronSaturation,
                    isSpecial = true,
                    isEnabled = false,
                    MathFormula = ResourceStrings.GetString2(11821),
                    FormulaTestsNames = new System.Collections.Generic.List<string> {ResourceStrings.GetString2(11884), ResourceStrings.GetString2(11907)},
                    calculate = (System.Collections.Generic.Dictionary<string, decimal> results) => ((results[ResourceStrings.GetString2(11907)] != decimal.Zero) ? new decimal?(System.Math.Floor(System.Math.Abs(results[ResourceStrings.GetString2(11884)] * 100m / results[ResourceStrings.GetString2(11907)]))) : null), applyResult = (MIVITIX.Core.BusinessLogic.Interfaces.IToxicologyTest test) => 
                    {
                        // The IronSaturation calculation floors the absolute value of the first
                        // input times 100 over the second. For example, 50 and 300 give 5000 / 300
                        // = 16.67, stored as 16. A zero second input gives null and an empty
                        // result, so this handler does not run in that case. ReportAs receives the
                        // whole number followed by a resource suffix.
                        test.ReportAs = test.DecimalResult.ToString() + ResourceStrings.GetString2(144177);
                        // The flag is cleared here rather than set from ranges for this result.
                        test.Flag = string.Empty;
                        // SpecialResult receives the same text as ReportAs.
                        test.SpecialResult = test.DecimalResult.ToString() + ResourceStrings.GetString2(144177);
                        // Cutoff is cleared too, so none of the test's earlier cutoff text remains
                        // alongside the computed value.
                        test.Cutoff = "";
                    }
            }
        };
    }
}
