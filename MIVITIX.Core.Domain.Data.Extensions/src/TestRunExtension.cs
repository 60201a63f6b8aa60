/*
 * Derives display and numeric forms of a test run's result, and flags a delta check when the
 * result has changed against the patient's previous order. Most helpers reach through the run's
 * Parent to its Test, whose ResultType and ResultScale decide whether the text Result is parsed
 * and rounded or returned as it is. RefreshDeltaCheck writes DeltaCheck and DeltaCheckId on the
 * run, and DeltaCheckText only reads them, so the text follows the last refresh. Match holds the
 * comparison itself and is public, so it can be called with any list of prior results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TestRunExtension
    {
        public static string Get(this TestRun testrun)
        {
            return "";
        }

        public static ResultType GetResultType(this TestRun testrun)
        {
            return testrun.Parent.Test.ResultType;
        }

        public static Order GetOrder(this TestRun testrun)
        {
            return testrun.Parent.Order;
        }

        public static Entities.OrderEntry.Tests.Test GetTest(this TestRun testrun)
        {
            return testrun.Parent.Test;
        }

        /// <summary>
        /// Parses with decimal.TryParse in the current culture, so a null, empty or non-numeric
        /// Result yields null instead of throwing.
        /// </summary>
        public static decimal? GetDecimalResult(this TestRun testrun)
        {
            decimal result;
            var canParse = decimal.TryParse(testrun.Result, out result);
            if (!canParse)
                return null;
            return result;
        }

        /// <summary>
        /// Puts the run's Symbol and a space before the rounded result, so a Symbol of "&lt;" and a
        /// result of "5" give "&lt; 5"; with no Symbol only the rounded value is returned.
        /// </summary>
        public static string GetResultRoundedSymbol(this TestRun testrun)
        {
            if (string.IsNullOrEmpty(testrun.Symbol))
                return ResultRounded(testrun);
            return string.Format("{0} {1}", testrun.Symbol, ResultRounded(testrun));
        }

        /// <summary>
        /// Only numeric result types are rounded; every other type falls through and returns the
        /// raw Result text.
        /// </summary>
        public static string ResultRounded(this TestRun testrun)
        {
            switch (testrun.Parent.Test.ResultType)
            {
                case ResultType.Decimal:
                case ResultType.Numeric:
                case ResultType.Calculated:
                case ResultType.Microscopy:
                case ResultType.Percentage:
                case ResultType.MicroscopyWBC:
                {
                    // A negative ResultScale is treated as unset, and 9 decimal places are used
                    // instead.
                    int scale = testrun.Parent.Test.ResultScale >= 0 ? testrun.Parent.Test.ResultScale : 9;
                    // A numeric type whose text does not parse gives an empty string rather than
                    // the raw text.
                    if (testrun.GetDecimalResult() == null)
                        return string.Empty;

                    // decimal.Round defaults to banker's rounding, so with scale 2, "3.14159"
                    // gives "3.14" and "2.345" gives "2.34".
                    return decimal.Round(testrun.GetDecimalResult().Value, scale).ToString();
                }
               
            }
            return testrun.Result;
        }

        public static string GetCalculatedResult(this TestRun testrun)
        {
            var resultType = testrun.Parent.Test.ResultType;
            // Special tests show the free-text SpecialResult, and all other types show the
            // symbol-prefixed rounded value.
            return resultType == ResultType.Special ? testrun.SpecialResult : testrun.GetResultRoundedSymbol();
        }

        public static IEnumerable<TestRun> GetSiblings(this TestRun testrun)
        {
            // This is a deferred query over the parent's runs, evaluated again on each
            // enumeration, and it keeps every run whose Id differs from this one.
            return testrun.Parent.Runs.Where(r => r.Id != testrun.Id);
        }

        public static string DeltaCheckText(this TestRun testrun)
        {
            // Reads only DeltaCheckId, so the text reflects the last RefreshDeltaCheck and is not
            // recomputed here.
            if (testrun.DeltaCheckId == null) return null;
            return "DELTA";
        }

        private static void ClearSpecificCut(this TestRun testrun)
        {
            testrun.Flag = "";
            testrun.SpecialResult = "";
            testrun.ReportAs = "";
            testrun.Cutoff = "";
            testrun.Parent.ReferenceRange = "";
            testrun.Parent.MeasuringUnit = "";
        }

        public static void RefreshDeltaCheck(this TestRun testrun)
        {
            var resultType = testrun.GetResultType();
            // Percentage and Special are not in this list, so for them the delta check always ends
            // up cleared.
            switch (resultType)
            {
                case ResultType.Microscopy:
                case ResultType.MicroscopyWBC:
                case ResultType.Numeric:
                case ResultType.Decimal:
                case ResultType.Calculated:
                    testrun.RefreshDeltaCheckHelper();
                    break;
                default:
                    testrun.DeltaCheck = null;
                    testrun.DeltaCheckId = null;
                    break;
            }
        }

        private static void RefreshDeltaCheckHelper(this TestRun testrun)
        {
            // An unparseable result, or a test with no active delta checks, returns early and
            // leaves any previously stored DeltaCheck unchanged.
            var result = testrun.GetDecimalResult();
            if (result == null) return;
            var testDeltaChecks = testrun.Parent.Test.DeltaChecks
                                    .Where(t => t.Active).ToList();
            if (testDeltaChecks.Count == 0)
                return;
            // The current run is dated by its collection date when present and by its order date
            // otherwise, while the previous order is compared by its OrderDate.
            var creationDate = testrun.Parent.Order.CollectionDate ?? testrun.Parent.Order.OrderDate;
            var testId = testrun.Parent.Test.Id;
            // The previous order is the patient's order with the highest Id below this one that
            // includes the same test.
            var prevOrder = testrun.Parent.Order.Patient.Orders.Where(o => o.Id < testrun.Parent.Order.Id && o.Tests.Any(t => t.TestId == testId)).OrderByDescending(t => t.Id).FirstOrDefault();
            // if there is a previous order
            if ((prevOrder != null))
            {
                // Single requires exactly one entry for this test on that order, and more than one
                // throws.
                var prevResult = prevOrder.Tests.Single(t => t.TestId == testId).GetResult();
                // Checks are tried from the newest EffectiveDate down, and the first one that
                // matches is stored.
                foreach (var deltaCheck in testDeltaChecks.OrderByDescending(t => t.EffectiveDate))
                {
                    // Only one prior result is passed, so Match is true only when that order falls
                    // inside the check's day window and the difference rule holds.
                    if (Match(deltaCheck, (decimal)result, creationDate, new[] { new { CreationDate = prevOrder.OrderDate, Result = prevResult } }))
                    {
                        testrun.DeltaCheck = deltaCheck;
                        testrun.DeltaCheckId = deltaCheck.Id;
                        return;
                    }
                }
            }
            // Reached when there is no previous order or when no check matches.
            testrun.DeltaCheck = null;
            testrun.DeltaCheckId = null;
        }

        /// <summary>
        /// Get result custom tooltip
        /// </summary>
        /// <param name="testrun"></param>
        /// <returns></returns>
        public static string GetResultToolTip(this TestRun testrun)
        {
            // Only Special tests produce a message; every other type, and a Special test that has
            // a result and active ranges, yields an empty string.
            switch (testrun.GetResultType())
            {
                case ResultType.Special:
                    if (string.IsNullOrEmpty(testrun.Result))
                        return "No numeric result for this Test.";
                    else if (testrun.Parent.Test.ClinicalRangesSpecicificCuts.Count(t => t.Active) == 0)
                        return "No Active Clinical Ranges for this Test.";
                    break;
            }
            return "";
        }

        public static string GetClinicalRangeComment(this TestRun testrun)
        {
            // A run without a Parent yields an empty string instead of throwing.
            if (testrun.Parent == null) return string.Empty;
            return testrun.Parent.ClinicalRangeComment;
        }

        /// <summary>
        ///     Extension to retrieve the ToxicologyVerification enum of the
        ///     TestRun.
        /// </summary>
        /// <param name="self">The TestRun object being extended.</param>
        /// <returns>ToxicologyRxVerification is the TestRun has a ToxicologyVerificationValue
        /// set, otherwise will return None.</returns>
        public static ToxicologyRxVerification GetToxicologyVerification(this TestRun self)
        {
            return string.IsNullOrEmpty(self.ToxicologyVerificationValue) ? ToxicologyRxVerification.None : self.ToxicologyVerificationValue.StringToValue<ToxicologyRxVerification>();
        }

        public static void SetToxicologyVerification(this TestRun self, ToxicologyRxVerification value)
        {
            // None is stored as an empty string, which GetToxicologyVerification reads back as
            // None; any other value is stored as its upper-cased enum name.
            self.ToxicologyVerificationValue = value == ToxicologyRxVerification.None ? "" : value.ToString().ToUpper();
        }

        /// <summary>
        /// Each prior entry needs CreationDate and Result members, which are read dynamically, so a
        /// missing member fails only at run time.
        /// </summary>
        public static bool Match(DeltaCheck delta, decimal currentResult, DateTime creationDate, dynamic[] tests)
        {
            // The window is inclusive and extends delta.Days on either side of creationDate.
            var minDate = creationDate.Subtract(new TimeSpan(delta.Days, 0, 0, 0));
            var maxDate = creationDate.Add(new TimeSpan(delta.Days, 0, 0, 0));
            foreach (var t in tests.Where(t => t.CreationDate >= minDate && t.CreationDate <= maxDate))
            {
                decimal pResult;
                // Prior results that do not parse are skipped.
                if (Decimal.TryParse(t.Result, out pResult))
                {
                    // For example, a percent check of 20 on a prior result of 10 gives a
                    // deltaValue of 2. With IsMore, a current 12.5 matches because 12.5 - 2 = 10.5
                    // > 10, while 12 does not, because the comparison is strict.
                    var deltaValue = delta.IsPercent ? pResult * (delta.DeltaValue / 100) : delta.DeltaValue;
                    if (delta.IsMore && (currentResult - deltaValue) > pResult)
                        return true;
                    // Without IsMore the check looks for a fall: with a deltaValue of 2 and a
                    // prior result of 10, a current 7.9 matches because 9.9 < 10.
                    if (!(delta.IsMore) && (currentResult + deltaValue) < pResult)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same rounding rules as ResultRounded, but returns null for non-numeric types or
        /// unparseable text instead of a string.
        /// </summary>
        public static decimal? ResultRoundedInDecimal(this TestRun self)
        {
            switch (self.GetResultType())
            {
                case ResultType.Decimal:
                case ResultType.Numeric:
                case ResultType.Calculated:
                case ResultType.Microscopy:
                case ResultType.Percentage:
                case ResultType.MicroscopyWBC:
                    int scale = self.GetTest().ResultScale >= 0 ? self.GetTest().ResultScale : 9;
                    return self.GetDecimalResult() == null ? null : decimal.Round(self.GetDecimalResult().Value, scale);
            }
            return null;
        }

        public static string CalculatedResult(this TestRun self)
        {
            // Makes the same choice as GetCalculatedResult, reaching the test through GetTest.
            return self.GetTest().ResultType == ResultType.Special ? self.SpecialResult : self.GetResultRoundedSymbol();
        }
    }
}
