/*
 * Recalculates derived laboratory results, such as ratios and other formula values, from the
 * numeric results of other tests on the same order, and passes each change on to the calculations
 * that depend on it. GetRatioFormulaTargets maps an input test's code to the ratio tests on its
 * order whose formula reads that code. RefreshRatioTestResult computes one ratio test from its
 * inputs, refreshes its flag and delta check, and then calls itself on the targets of the test it
 * just changed. The two methods share only the private code constants, which are matched against
 * Test.Code or turned into ids through the test repository. A calculation with a missing input
 * leaves the stored result as it was and stops the cascade at that test.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using Domain.Data;
    using Domain.Data.Entities.OrderEntry.Tests;
    using Domain.Data.Entities.Results.ClinicalRanges;
    using Domain.Data.Extensions;
    using Shared.Enums;
    using Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The class is marked obsolete, so any use of it raises a build warning. It holds no state,
    /// and its two public methods are its only entry points.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public static class TestsRatioHelper
    {
        /// <summary>
        /// Test codes are strings because some of them carry a decimal suffix, for example "103.1"
        /// and "170.5". GetRatioFormulaTargets compares them directly with Test.Code, while
        /// RefreshRatioTestResult resolves them to ids through GetIdByCode. They must stay distinct
        /// because each one is a case label in the switch below.
        /// </summary>
        private const string BUN_CODE = "116";
        private const string CREATININE_SERUM_CODE = "127";
        private const string HDL_CODE = "237";
        private const string CHOLESTEROL_CODE = "124";
        private const string TRIGLYCERIDES_CODE = "167";
        private const string VLDL_CODE = "227";
        private const string ALBUMIN_CODE = "103";
        private const string MICROALBUMIN_CODE = "103.1";
        private const string GLOBULIN_CODE = "133";
        private const string TOTAL_PROTEIN_CODE = "152";
        private const string TOTAL_CALCIUM_CODE = "117";
        private const string TOTAL_IRON_CODE = "174";
        private const string UIBC_CODE = "140";
        private const string TIBC_CODE = "149";
        private const string TRANSFERRIN = "658";
        private const string CREATININE_URINE_CODE = "170.5";
        private const string TOTAL_URINE_VOLUME_CODE = "170.1";
        private const string SODIUM_SERUM_CODE = "158";
        private const string POTASIUM_SERUM_CODE = "150";
        private const string CHLORIDE_CODE = "121";
        private const string CARBON_DIOXIDE_CODE = "119";

        /// <summary>
        /// Returns the ratio tests on the same order that must be recomputed when orderedTest
        /// changes, or null when its code feeds no formula. Callers must check for null, as
        /// RefreshRatioTestResult does. The LINQ queries are deferred, so they read the order's
        /// tests when the result is enumerated, not when this method returns.
        /// </summary>
        public static IEnumerable<M2MOrderTest> GetRatioFormulaTargets(M2MOrderTest orderedTest, IUnitOfWork context)
        {
            IEnumerable<M2MOrderTest> query;

            // One input code can feed several formulas. Serum creatinine, for example, feeds both
            // eGFR variants, the BUN ratio and clearance. One formula can also have several input
            // codes, and anion gap is listed under each of its four electrolytes.
            switch (orderedTest.Test.Code)
            {
                case BUN_CODE:
                    // The chosen case only narrows the order's non-cancelled tests by
                    // RatioFormula. The Ratio-type filter at the end of the method applies to
                    // every case that breaks out of the switch.
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.BUN_CREATININE_RATIO select m;
                    break;

                case CREATININE_SERUM_CODE:
                    // Serum creatinine is matched to both eGFR formula values, so a change reaches
                    // whichever variant the order uses.
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.CREATININE_EGFR || m.RatioFormula() == RatioFormula.CREATININE_EGFR_29MAY2020 || m.RatioFormula() == RatioFormula.BUN_CREATININE_RATIO || m.RatioFormula() == RatioFormula.eGFR_BY_CLEARANCE select m;
                    break;

                case HDL_CODE:
                    // HDL and total cholesterol feed the same two formulas, so cases 237 and 124
                    // build identical queries.
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.LDL_CHOLESTEROL_RATIO || m.RatioFormula() == RatioFormula.LDL_CHOLESTEROL select m;
                    break;

                case CHOLESTEROL_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.LDL_CHOLESTEROL_RATIO || m.RatioFormula() == RatioFormula.LDL_CHOLESTEROL select m;
                    break;

                case TRIGLYCERIDES_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.VLDL select m;
                    break;

                case VLDL_CODE:
                    // This case returns its query at once, so the final filter on TestType.Ratio
                    // is not applied to its results.
                    return from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.LDL_CHOLESTEROL select m;

                case ALBUMIN_CODE:
                    // Albumin feeds three formulas: the A/G ratio, the calculated globulin and
                    // corrected calcium.
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.AG_RATIO || m.RatioFormula() == RatioFormula.GLOBULIN || m.RatioFormula() == RatioFormula.CORRECTED_CALCIUM select m;
                    break;

                case GLOBULIN_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.AG_RATIO select m;
                    break;

                case TOTAL_PROTEIN_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.GLOBULIN select m;
                    break;

                case TOTAL_CALCIUM_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.CORRECTED_CALCIUM select m;
                    break;

                case TOTAL_IRON_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.TSI || m.RatioFormula() == RatioFormula.IBC select m;
                    break;

                case UIBC_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.TSI select m;
                    break;

                case TIBC_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.IBC select m;
                    break;

                case TRANSFERRIN:
                    query = from m in orderedTest.Order.Tests where m.RatioFormula() == RatioFormula.TOTAL_IRON_BINDING_CAPACITY_CALCULATED select m;
                    break;

                case CREATININE_URINE_CODE:
                    // Urine creatinine is the denominator of both albumin-to-creatinine ratios and
                    // one factor of the clearance calculation.
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.MICROALBUMIN_TO_CREATININE_RATIO || m.RatioFormula() == RatioFormula.TOTAL_ALBUMIN_TO_CREATININE_RATIO || m.RatioFormula() == RatioFormula.eGFR_BY_CLEARANCE select m;
                    break;

                case TOTAL_URINE_VOLUME_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.eGFR_BY_CLEARANCE select m;
                    break;

                case MICROALBUMIN_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.MICROALBUMIN_TO_CREATININE_RATIO || m.RatioFormula() == RatioFormula.TOTAL_ALBUMIN_TO_CREATININE_RATIO select m;
                    break;

                case SODIUM_SERUM_CODE:
                    // Sodium, potassium, chloride and carbon dioxide each map to ANION_GAP, so any
                    // one of the four triggers a recompute.
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.ANION_GAP select m;
                    break;

                case POTASIUM_SERUM_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.ANION_GAP select m;
                    break;

                case CHLORIDE_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.ANION_GAP select m;
                    break;

                case CARBON_DIOXIDE_CODE:
                    query = from m in orderedTest.Order.NotCancelledTests() where m.RatioFormula() == RatioFormula.ANION_GAP select m;
                    break;

                // Any code without a case returns null rather than an empty sequence.
                default:
                    return null;
            }

            // Keeps only tests whose type is Ratio. This matches the type check at the start of
            // RefreshRatioTestResult, which ignores every other type.
            return from m in query where m.Test.Type == TestType.Ratio select m;
        }

        /// <summary>
        /// Extension method that recomputes one ratio test in place through SetResult. Only after a
        /// new value is set does it refresh the flag and delta check and recurse into the dependent
        /// ratio tests. The repository argument is only passed on in the recursive calls, while
        /// context supplies the test and clinical-range repositories.
        /// </summary>
        public static void RefreshRatioTestResult(this IRepository<M2MOrderTest> repository, M2MOrderTest orderedRatioTest, IUnitOfWork context)
        {
            // Non-ratio tests return straight away, so the result, flags and cascade are left as
            // they are.
            if (orderedRatioTest.Test.Type != TestType.Ratio)
            {
                return;
            }

            // Inputs are located by resolving each code constant to a test id. Order tests are
            // then matched by TestId rather than by code.
            IRepository<Domain.Data.Entities.OrderEntry.Tests.Test> testRepository = context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>();

            // Every formula case follows the same pattern. It resolves the input ids, takes the
            // first non-cancelled order test for each id, and returns early if any input is
            // missing, has no result, or has a result that is not a decimal. Such an early return
            // keeps the old result and skips the common steps after the switch.
            switch (orderedRatioTest.RatioFormula())
            {
                case RatioFormula.CREATININE_EGFR:
                case RatioFormula.CREATININE_EGFR_29MAY2020:
                    {
                        // Both eGFR formula values share this block and differ only in the race
                        // factor chosen below.
                        int creatinineId = testRepository.GetIdByCode(CREATININE_SERUM_CODE);

                        M2MOrderTest creatinine = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == creatinineId);

                        // An eGFR result also needs the patient's age and the gender stored on the
                        // order.
                        Domain.Data.ComplexTypes.Age age = orderedRatioTest.Order.Patient.Age();
                        string gender = orderedRatioTest.Order.PatientGender;

                        // && binds tighter than ||, so the gender part of this test is true only
                        // when the gender is neither the MALE nor the FEMALE enum name. Any other
                        // gender string, a null age or an unusable creatinine result leaves the
                        // result untouched.
                        if (creatinine == null || !creatinine.HasResult() || !creatinine.GetDecimalResult().HasValue || age == null || gender != Gender.MALE.ToString() && gender != Gender.FEMALE.ToString())
                        {
                            return;
                        }

                        // The guard above lets only the two enum names reach this point, so the
                        // conversion is always given a known name.
                        Gender primaryGenderEnum = gender.StringToValue<Gender>();

                        decimal creatinineValue = creatinine.GetDecimalResult().Value;
                        // The female factor multiplies the result by 0.742, and the male factor is
                        // 1.
                        double genderTransformation = primaryGenderEnum == Gender.FEMALE ? 0.742 : 1;
                        // The 1.212 factor applies only to the CREATININE_EGFR_29MAY2020 formula
                        // value. CREATININE_EGFR uses 1.
                        double raceTransformation = orderedRatioTest.RatioFormula() == RatioFormula.CREATININE_EGFR_29MAY2020 ? 1.212 : 1;
                        // A missing year count or 0 years is raised to 1, which keeps Math.Pow
                        // from being called on zero with a negative exponent.
                        int ageYears = Math.Max(age.Years ?? 0, 1);

                        // The calculation is done in double. Worked example: creatinine 1.0 and
                        // age 1 give 186 × 1 × 1 = 186, and for a female patient 186 × 0.742 =
                        // 138.012.
                        double value = 186 * Math.Pow((double)creatinineValue, -1.154) * Math.Pow(ageYears, -0.203) * raceTransformation * genderTransformation;

                        // The double is stored through its default ToString, with no rounding at
                        // this point.
                        orderedRatioTest.SetResult(value.ToString());
                    }

                    break;

                case RatioFormula.BUN_CREATININE_RATIO:
                    {
                        // BUN divided by serum creatinine, for example 20 / 1.0 = 20.
                        int bunId = testRepository.GetIdByCode(BUN_CODE);
                        int creatinineId = testRepository.GetIdByCode(CREATININE_SERUM_CODE);

                        M2MOrderTest bun = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == bunId);
                        M2MOrderTest creatinine = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == creatinineId);

                        // The null checks on bun and creatinine come first, so their results are
                        // read only when both order tests exist.
                        if (bun == null || !bun.HasResult() || !bun.GetDecimalResult().HasValue || creatinine == null || !creatinine.HasResult() || !creatinine.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal bunValue = bun.GetDecimalResult().Value;
                        decimal creatValue = creatinine.GetDecimalResult().Value;

                        // A zero denominator stores an empty string instead of throwing
                        // DivideByZeroException. The common steps after the switch still run on
                        // that empty result.
                        orderedRatioTest.SetResult(creatValue == 0 ? "" : (bunValue / creatValue).ToString());
                    }

                    break;

                case RatioFormula.LDL_CHOLESTEROL_RATIO:
                    {
                        int cholesterolId = testRepository.GetIdByCode(CHOLESTEROL_CODE);
                        int hdlId = testRepository.GetIdByCode(HDL_CODE);

                        M2MOrderTest cholesterol = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == cholesterolId);
                        M2MOrderTest hdl = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == hdlId);

                        if (cholesterol == null || !cholesterol.HasResult() || !cholesterol.GetDecimalResult().HasValue || hdl == null || !hdl.HasResult() || !hdl.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal cholesterolValue = cholesterol.GetDecimalResult().Value;
                        decimal hdlValue = hdl.GetDecimalResult().Value;

                        // Total cholesterol divided by HDL, for example 200 / 50 = 4. A zero HDL
                        // stores an empty string.
                        orderedRatioTest.SetResult(hdlValue == 0 ? "" : (cholesterolValue / hdlValue).ToString());
                    }

                    break;

                case RatioFormula.VLDL:
                    {
                        int triglyceridesId = testRepository.GetIdByCode(TRIGLYCERIDES_CODE);

                        M2MOrderTest triglycerides = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == triglyceridesId);

                        if (triglycerides == null || !triglycerides.HasResult() || !triglycerides.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal triglyceridesValue = triglycerides.GetDecimalResult().Value;

                        // Triglycerides divided by 5, for example 150 / 5 = 30, done in decimal
                        // arithmetic.
                        orderedRatioTest.SetResult((triglyceridesValue / 5).ToString());
                    }

                    break;

                case RatioFormula.LDL_CHOLESTEROL:
                    {
                        int cholesterolId = testRepository.GetIdByCode(CHOLESTEROL_CODE);
                        int hdlId = testRepository.GetIdByCode(HDL_CODE);
                        int vldlId = testRepository.GetIdByCode(VLDL_CODE);

                        M2MOrderTest cholesterol = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == cholesterolId);
                        M2MOrderTest hdl = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == hdlId);
                        M2MOrderTest vldl = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == vldlId);

                        if (cholesterol == null || !cholesterol.HasResult() || !cholesterol.GetDecimalResult().HasValue || hdl == null || !hdl.HasResult() || !hdl.GetDecimalResult().HasValue || vldl == null || !vldl.HasResult() || !vldl.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal cholesterolValue = cholesterol.GetDecimalResult().Value;
                        decimal hdlValue = hdl.GetDecimalResult().Value;
                        decimal vldlValue = vldl.GetDecimalResult().Value;

                        // Cholesterol minus the sum of HDL and VLDL, for example 200 − (50 + 30) =
                        // 120. No lower bound is applied, so the result can be negative.
                        orderedRatioTest.SetResult((cholesterolValue - (hdlValue + vldlValue)).ToString());
                    }

                    break;

                case RatioFormula.AG_RATIO:
                    {
                        int albuminId = testRepository.GetIdByCode(ALBUMIN_CODE);
                        int globulinId = testRepository.GetIdByCode(GLOBULIN_CODE);

                        M2MOrderTest albumin = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == albuminId);
                        M2MOrderTest globulin = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == globulinId);

                        if (albumin == null || !albumin.HasResult() || !albumin.GetDecimalResult().HasValue || globulin == null || !globulin.HasResult() || !globulin.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal albValue = albumin.GetDecimalResult().Value;
                        decimal globValue = globulin.GetDecimalResult().Value;

                        // Albumin divided by globulin, for example 4.0 / 2.5 = 1.6. A zero
                        // globulin stores an empty string.
                        orderedRatioTest.SetResult(globValue == 0 ? "" : (albValue / globValue).ToString());
                    }

                    break;

                case RatioFormula.GLOBULIN:
                    {
                        int totalProteinId = testRepository.GetIdByCode(TOTAL_PROTEIN_CODE);
                        int albuminId = testRepository.GetIdByCode(ALBUMIN_CODE);

                        M2MOrderTest totalProtein = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == totalProteinId);
                        M2MOrderTest albumin = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == albuminId);

                        if (totalProtein == null || !totalProtein.HasResult() || !totalProtein.GetDecimalResult().HasValue || albumin == null || !albumin.HasResult() || !albumin.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal totalProteinValue = totalProtein.GetDecimalResult().Value;
                        decimal albValue = albumin.GetDecimalResult().Value;

                        // Total protein minus albumin, for example 7.0 − 4.0 = 3.0.
                        orderedRatioTest.SetResult((totalProteinValue - albValue).ToString());
                    }

                    break;

                case RatioFormula.CORRECTED_CALCIUM:
                    {
                        int albuminId = testRepository.GetIdByCode(ALBUMIN_CODE);
                        int totalCalciumId = testRepository.GetIdByCode(TOTAL_CALCIUM_CODE);

                        M2MOrderTest albumin = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == albuminId);
                        M2MOrderTest totalCalcium = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == totalCalciumId);

                        if (totalCalcium == null || !totalCalcium.HasResult() || !totalCalcium.GetDecimalResult().HasValue || albumin == null || !albumin.HasResult() || !albumin.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal albumValue = albumin.GetDecimalResult().Value;
                        decimal totalCalciumValue = totalCalcium.GetDecimalResult().Value;

                        // Calcium is adjusted by 0.8 for each unit that albumin falls below 4.0.
                        // For example, calcium 9.0 with albumin 3.0 gives 9.0 + 0.8 × 1.0 = 9.8,
                        // and an albumin above 4.0 lowers the value.
                        orderedRatioTest.SetResult((totalCalciumValue + 0.8m * (4.0m - albumValue)).ToString());
                    }

                    break;

                case RatioFormula.TSI:
                    {
                        int iron = testRepository.GetIdByCode(TOTAL_IRON_CODE);
                        int uibc = testRepository.GetIdByCode(UIBC_CODE);

                        M2MOrderTest iTest = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == iron);
                        M2MOrderTest uibcTest = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == uibc);

                        if (iTest == null || !iTest.HasResult() || !iTest.GetDecimalResult().HasValue || uibcTest == null || !uibcTest.HasResult() || !uibcTest.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal iValue = iTest.GetDecimalResult().Value;

                        decimal uValue = uibcTest.GetDecimalResult().Value;

                        // Stores the sum of the total iron and UIBC results, for example 100 + 250
                        // = 350.
                        orderedRatioTest.SetResult((iValue + uValue).ToString());
                    }

                    break;

                case RatioFormula.TOTAL_IRON_BINDING_CAPACITY_CALCULATED:
                    {
                        int transferrin = testRepository.GetIdByCode(TRANSFERRIN);

                        M2MOrderTest transferrinTest = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == transferrin);

                        if (transferrinTest == null || !transferrinTest.HasResult() || !transferrinTest.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal transferrinValue = transferrinTest.GetDecimalResult().Value;

                        // The transferrin value times 1.43, done in double, for example 250 gives
                        // 357.5. The input is looked up among the order's non-cancelled tests.
                        orderedRatioTest.SetResult((1.43 * (double)transferrinValue).ToString());
                    }

                    break;

                case RatioFormula.IBC:
                    {
                        int iron = testRepository.GetIdByCode(TOTAL_IRON_CODE);
                        int tibc = testRepository.GetIdByCode(TIBC_CODE);

                        M2MOrderTest iTest = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == iron);
                        M2MOrderTest tibcTest = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == tibc);

                        if (iTest == null || !iTest.HasResult() || !iTest.GetDecimalResult().HasValue || tibcTest == null || !tibcTest.HasResult() || !tibcTest.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal iValue = iTest.GetDecimalResult().Value;
                        decimal tibcValue = tibcTest.GetDecimalResult().Value;

                        // Iron as a percentage of TIBC, for example 100 × 100 / 400 = 25. A zero
                        // TIBC yields a null decimal? whose ToString is an empty string, which
                        // matches the other divide-by-zero cases.
                        orderedRatioTest.SetResult((tibcValue == 0 ? (decimal?)null : iValue * 100 / tibcValue).ToString());
                    }

                    break;

                case RatioFormula.MICROALBUMIN_TO_CREATININE_RATIO:
                    {
                        int malbId = testRepository.GetIdByCode(MICROALBUMIN_CODE);
                        int crId = testRepository.GetIdByCode(CREATININE_URINE_CODE);

                        M2MOrderTest malb = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == malbId);
                        M2MOrderTest cr = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == crId);

                        if (malb == null || !malb.HasResult() || !malb.GetDecimalResult().HasValue || cr == null || !cr.HasResult() || !cr.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal malbValue = malb.GetDecimalResult().Value;
                        decimal crValue = cr.GetDecimalResult().Value;

                        // Microalbumin × 1000 / urine creatinine, for example 30 × 1000 / 150 =
                        // 200. A zero creatinine stores an empty string.
                        orderedRatioTest.SetResult(crValue == 0 ? "" : (malbValue * 1000 / crValue).ToString());
                    }

                    break;

                case RatioFormula.TOTAL_ALBUMIN_TO_CREATININE_RATIO:
                    {
                        int malbId = testRepository.GetIdByCode(MICROALBUMIN_CODE);
                        int crId = testRepository.GetIdByCode(CREATININE_URINE_CODE);

                        M2MOrderTest malb = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == malbId);
                        M2MOrderTest cr = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == crId);

                        if (malb == null || !malb.HasResult() || !malb.GetDecimalResult().HasValue || cr == null || !cr.HasResult() || !cr.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal malbValue = malb.GetDecimalResult().Value;
                        decimal crValue = cr.GetDecimalResult().Value;

                        // This uses the same inputs as the case above but scales by 100 instead of
                        // 1000, so 30 and 150 give 20.
                        orderedRatioTest.SetResult(crValue == 0 ? "" : (malbValue * 100 / crValue).ToString());
                    }

                    break;

                case RatioFormula.eGFR_BY_CLEARANCE:
                    {
                        int crUrineId = testRepository.GetIdByCode(CREATININE_URINE_CODE);
                        int volumeId = testRepository.GetIdByCode(TOTAL_URINE_VOLUME_CODE);
                        int crSerumId = testRepository.GetIdByCode(CREATININE_SERUM_CODE);

                        M2MOrderTest crUrine = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == crUrineId);
                        M2MOrderTest volume = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == volumeId);
                        M2MOrderTest crSerum = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == crSerumId);

                        if (crUrine == null || !crUrine.HasResult() || !crUrine.GetDecimalResult().HasValue || volume == null || !volume.HasResult() || !volume.GetDecimalResult().HasValue || crSerum == null || !crSerum.HasResult() || !crSerum.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal crUrineValue = crUrine.GetDecimalResult().Value;
                        decimal volumeValue = volume.GetDecimalResult().Value;
                        decimal crSerumValue = crSerum.GetDecimalResult().Value;

                        // Urine creatinine × urine volume / (serum creatinine × 1440). For
                        // example, 100 × 1440 / (1.0 × 1440) = 100. A zero serum creatinine stores
                        // an empty string.
                        orderedRatioTest.SetResult(crSerumValue == 0 ? "" : ((crUrineValue * volumeValue) / (crSerumValue * 1440)).ToString());
                    }

                    break;

                // No value is computed for this formula, but unlike the default case it still
                // falls through to the flag, delta-check and cascade steps below.
                case RatioFormula.UREA_CREATININE_RATIO:
                    break;

                case RatioFormula.ANION_GAP:
                    {
                        int naId = testRepository.GetIdByCode(SODIUM_SERUM_CODE);
                        int kId = testRepository.GetIdByCode(POTASIUM_SERUM_CODE);
                        int clId = testRepository.GetIdByCode(CHLORIDE_CODE);
                        int co2Id = testRepository.GetIdByCode(CARBON_DIOXIDE_CODE);

                        M2MOrderTest na = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == naId);
                        M2MOrderTest k = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == kId);
                        M2MOrderTest cl = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == clId);
                        M2MOrderTest co2 = orderedRatioTest.Order.NotCancelledTests().FirstOrDefault(m => m.TestId == co2Id);

                        if (na == null || !na.HasResult() || !na.GetDecimalResult().HasValue || k == null || !k.HasResult() || !k.GetDecimalResult().HasValue || cl == null || !cl.HasResult() || !cl.GetDecimalResult().HasValue
                            || co2 == null || !co2.HasResult() || !co2.GetDecimalResult().HasValue)
                        {
                            return;
                        }

                        decimal naValue = na.GetDecimalResult().Value;
                        decimal kValue = k.GetDecimalResult().Value;
                        decimal clValue = cl.GetDecimalResult().Value;
                        decimal co2Value = co2.GetDecimalResult().Value;

                        // Sodium plus potassium minus chloride and carbon dioxide, for example 140
                        // + 4 − 104 − 24 = 16.
                        orderedRatioTest.SetResult((naValue + kValue - clValue - co2Value).ToString());
                    }

                    break;

                // A formula with no case returns before the common steps, so its result and flags
                // stay as they were.
                default:
                    return;
            }

            // Common operations.
            M2MOrderTestHelper.RefreshFlag
            (
                orderedRatioTest,
                context.GetRepository<ClinicalRangeNumeric>(),
                context.GetRepository<ClinicalRangeAlpha>(),
                context.GetRepository<ClinicalRangeAlphaMicro>(),
                context.GetRepository<ClinicalRangeSpecificCut>(),
                context);

            // These steps run only for cases that reach the end of the switch, so the flag and
            // delta check are evaluated against the result just stored.
            M2MOrderTestHelper.RefreshDeltaCheck(orderedRatioTest);

            // This call is the last step applied to the recomputed test itself before its
            // dependents are processed.
            orderedRatioTest.UnreleaseNormalResults();

            // Targets are looked up by this ratio test's own code, so a computed value can feed
            // further formulas. For example, a recomputed test with code 227 leads to the
            // LDL_CHOLESTEROL tests being recomputed next.
            IEnumerable<M2MOrderTest> ratioFormulaTargets = GetRatioFormulaTargets(orderedRatioTest, context);

            if (ratioFormulaTargets != null)
            {
                foreach (M2MOrderTest target in ratioFormulaTargets)
                {
                    // Each target goes through the full refresh, including its own cascade. The
                    // chain stops at a target whose inputs are incomplete, whose formula has no
                    // case, or whose code has no targets.
                    repository.RefreshRatioTestResult(target, context);
                }
            }
        }
    }
}
