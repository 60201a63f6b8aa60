/*
 * Extension methods on M2MOrderTest that read and write the result held on its ValidRun, format it
 * for display, and move the test through its release states. Most accessors go through ValidRun
 * and return null or do nothing when there is no run; GetResult and SetResult send toxicology
 * numeric and formula values to SpecialResult and all other values to Result. The release and
 * unrelease methods set the Reviewed and Released flags and their dates, then call RefreshStatus.
 * RefreshStatus derives Status from those flags and the stored result, then recurses up the parent
 * chain so that group and profile tests follow their children. The display methods read Status, so
 * their text follows the last refresh. Parent and child lookups search the order's non-cancelled
 * tests by TestId.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class M2MOrderTestExtension
    {
        /// <summary>
        /// Reads ValidRun.Result directly and parses it with the current culture, so a toxicology
        /// value that SetResult stored in SpecialResult is not seen here; GetDecimalResult reads
        /// through GetResult instead.
        /// </summary>
        public static decimal? ToxicologyDecimalResult(this M2MOrderTest self)
        {
            if (self.ValidRun == null)
                return null;

            decimal val;

            if (!decimal.TryParse(self.ValidRun.Result, out val))
                return null;

            return val;
        }

        public static List<M2MOrderTest> GetConfidentials(this IEnumerable<M2MOrderTest> m2mOrderTests)
        {
            var result = new List<M2MOrderTest>();

            // Groups by the order's patient client because each client has its own
            // ConfidentialTests list, which FilterConfidentials applies only to that client's
            // tests. The output is built one client group after another.
            foreach (var group in m2mOrderTests.GroupBy(m => m.Order.PatientClient))
            {
                var confidentials = group.Key.ConfidentialTests.ToList().FilterConfidentials(group.ToList());

                result.AddRange(confidentials);
            }

            return result;
        }

        public static List<M2MOrderTest> GetNoConfidentials(this List<M2MOrderTest> m2mOrderTests)
        {
            var confidential = GetConfidentials(m2mOrderTests);

            // Keeps the input order and drops every test found in the confidential list; each test
            // is checked against the whole confidential list.
            return m2mOrderTests.Where(m => !confidential.Contains(m)).ToList();
        }

        /// <summary>
        /// Client-facing text: any status other than a final or preliminary report shows the
        /// WITHOUT_RESULT text instead of the real status. InternalDisplayResult shows the actual
        /// status instead.
        /// </summary>
        public static string DisplayResult(this M2MOrderTest self)
        {
            switch (self.Test.Type)
            {
                case TestType.SENSITIVITY:
                    {
                        if (self.Status == TestStatus.FINALREPORTED)
                            return self.MicrobiologyFinalResultText();
                        return self.Status == TestStatus.PRELIMINARYREPORTED
                                   ? self.MicrobiologyPreliminaryResultText()
                                   : EnumUtils.ValueToString(TestStatus.WITHOUT_RESULT);
                    }
                case TestType.CALC_TOX:
                case TestType.CONF_TOX:
                    {
                        if (self.Status != TestStatus.FINALREPORTED)
                            return EnumUtils.ValueToString(TestStatus.WITHOUT_RESULT);
                        return self.GetReportAs();
                    }
            }

            // Numeric tests show their ReportAs text rather than the rounded raw value; all other
            // result types fall through to the rounded value with its symbol.
            if (self.Test.ResultType == ResultType.NUMERIC)
            {
                if (self.Status != TestStatus.FINALREPORTED)
                    return EnumUtils.ValueToString(TestStatus.WITHOUT_RESULT);
                return self.GetReportAs();
            }

            if (self.Status != TestStatus.FINALREPORTED)
                return EnumUtils.ValueToString(TestStatus.WITHOUT_RESULT);

            return self.ResultRoundedSymbol();
        }

        public static RatioFormula? RatioFormula(this M2MOrderTest self)
        {
            // Maps the NONE enum value to null, so callers can test HasValue instead of comparing
            // against NONE.
            if (self.Test.RatioFormula == Shared.Enums.RatioFormula.NONE)
                return null;
            return self.Test.RatioFormula;
        }

        public static bool HasMicroFinalResult(this M2MOrderTest self)
        {
            // A final microbiology result counts only when it has at least one organism; an empty
            // organism list means no final result.
            return self.MicrobiologyFinalResult != null &&
                   self.MicrobiologyFinalResult.Organisms != null &&
                   self.MicrobiologyFinalResult.Organisms.Any();
        }

        public static bool HasMicroPreliminaryResult(this M2MOrderTest test)
        {
            return test.MicrobiologyPreliminaryResult != null &&
                   test.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Any();
        }

        public static bool HasBillingRules(this M2MOrderTest self)
        {
            return self.TestBillingRules != null && self.TestBillingRules.Count > 0;
        }

        /// <summary>
        /// Only Result is blanked, to an empty string. SpecialResult, the flag and the run itself
        /// are left in place.
        /// </summary>
        public static void ClearRealResult(this M2MOrderTest test)
        {
            if (test.ValidRun != null)
            {
                test.ValidRun.Result = "";
            }
        }

        public static string GetRealResult(this M2MOrderTest test)
        {
            return test.ValidRun == null ? null : test.ValidRun.Result;
        }

        public static string GetResultToolTip(this M2MOrderTest self)
        {
            // Only numeric tests get a tooltip: one message when there is no stored result,
            // another when none of the test's clinical range cuts is active. Every other case
            // returns an empty string.
            if (self.Test.ResultType == ResultType.NUMERIC)
            {
                if (string.IsNullOrEmpty(self.GetRealResult()))
                    return "No numeric result for this Test.";

                if (self.Test.ClinicalRangesSpecicificCuts.Count(t => t.Active) == 0)
                    return "No Active Clinical Ranges for this Test.";
            }

            return "";
        }

        public static bool HasMicrobiolgyFlag(this M2MOrderTest test)
        {
            return !string.IsNullOrEmpty(test.MicroFlag);
        }

        public static void UnreleaseFinalMicrobiologyResults(this M2MOrderTest self)
        {
            // PreliminaryReleased is not cleared here, so once the test is refreshed with Released
            // false, a non-string sensitivity test becomes NOT_RELEASED.
            self.Reviewed = self.Released = false;
            self.ReviewedDate = self.ReleasedDate = null;

            // Calls are removed before the status refresh, so the refresh does not see stale
            // calls.
            self.RemoveCalls();
            self.RefreshStatus();
        }

        public static void UnreleasePreliminaryMicrobiologyResults(this M2MOrderTest self)
        {
            // A test that is already final keeps its release flags and dates; only its status is
            // recomputed.
            if (self.Status != TestStatus.FINALREPORTED)
            {
                self.Released = self.PreliminaryReleased = self.Reviewed = false;
                self.ReviewedDate = self.ReleasedDate = self.PreliminaryReleasedDate = null;
                self.RemoveCalls();
            }

            self.RefreshStatus();
        }

        public static void ReleaseMicrobiology(this M2MOrderTest self, int? userId, DateTime releaseDate)
        {
            // ReleasedById is written only on the first release, so releasing again keeps the
            // original releaser.
            if (!self.Released)
                self.ReleasedById = userId;
            self.PreliminaryReleased = self.Released = self.Reviewed = true;
            self.PreliminaryReleasedDate = self.ReviewedDate = self.ReleasedDate = releaseDate;

            // The flags must be set before the refresh, because RefreshStatus reads Released and
            // PreliminaryReleased to choose the new status.
            self.RefreshStatus();

            // If nothing can be reported even with every flag set, the flags and dates are rolled
            // back. ReleasedById is left as set. For example, a sensitivity test with no
            // organisms, no slow growth and no preliminary findings refreshes to WITHOUT_RESULT
            // and is un-released again.
            if (self.Status == TestStatus.WITHOUT_RESULT)
            {
                self.PreliminaryReleased = self.Released = self.Reviewed = false;
                self.PreliminaryReleasedDate = self.ReviewedDate = self.ReleasedDate = null;
            }
        }

        public static void UnreleaseNormalResults(this M2MOrderTest self)
        {
            self.Reviewed = false;
            self.Released = false;
            self.ReviewedDate = self.ReleasedDate = null;

            self.RefreshStatus();
        }

        public static void ReleaseNormalResults(this M2MOrderTest self, int? userId, DateTime releaseDate)
        {
            if (!self.Released)
                self.ReleasedById = userId;
            self.Reviewed = self.Released = true;
            self.ReviewedDate = self.ReleasedDate = releaseDate;

            self.RefreshStatus();
        }

        /// <summary>
        /// The child's Status must be set before the parent is refreshed, because the parent's
        /// branch reads its children's Status values.
        /// </summary>
        public static void RefreshStatus(this M2MOrderTest test)
        {
            if (test.Test.Type == TestType.GROUP || test.Test.Type == TestType.PROFILE)
            {
                // All() is true on an empty sequence, so a group or profile with no non-cancelled
                // children becomes FINALREPORTED.
                test.Status = test.Order.NotCancelledTests().Where(m => m.ParentTestId == test.TestId)
                    .All(t => t.Status == TestStatus.FINALREPORTED)
                                  ? TestStatus.FINALREPORTED
                                  : TestStatus.WITHOUT_RESULT;

                test.Reviewed = test.Released = test.Status == TestStatus.FINALREPORTED;
                // The review and release dates are restamped with DateTime.Now on each refresh
                // that finds the group final, not only on the first one.
                test.ReviewedDate = test.ReleasedDate = test.Status == TestStatus.FINALREPORTED ? DateTime.Now : null;
            }
            else if (test.Test.Type == TestType.SENSITIVITY)
            {
                if (test.Test.ResultType == ResultType.STRING)
                {
                    // String-type sensitivity tests behave like ordinary tests: a result that is
                    // released gives FINALREPORTED, a result that is not released gives
                    // NOT_RELEASED, and no result gives WITHOUT_RESULT.
                    test.Status = test.HasResult() ? test.Released ? TestStatus.FINALREPORTED : TestStatus.NOT_RELEASED : TestStatus.WITHOUT_RESULT;
                }
                else
                {
                    // Precedence once released: slow growth always gives PRELIMINARYREPORTED, even
                    // if organisms exist. Otherwise organisms in the final result give
                    // FINALREPORTED. Otherwise preliminary findings that were preliminary-released
                    // give PRELIMINARYREPORTED, and anything else gives WITHOUT_RESULT.
                    test.Status = test.Released
                                      ? test.HasSlowGrowth()
                                            ? TestStatus.PRELIMINARYREPORTED
                                            : test.HasMicroFinalResult()
                                                  ? TestStatus.FINALREPORTED
                                                  : test.HasMicroPreliminaryResult() && test.PreliminaryReleased
                                                        ? TestStatus.PRELIMINARYREPORTED
                                                        : TestStatus.WITHOUT_RESULT
                                      : TestStatus.NOT_RELEASED;
                }
            }
            else
            {
                test.Status = test.HasResult() ? test.Released ? TestStatus.FINALREPORTED : TestStatus.NOT_RELEASED : TestStatus.WITHOUT_RESULT;
            }

            // SingleOrDefault throws if more than one non-cancelled test in the order has the
            // parent's TestId. The recursion stops at the first test whose parent is not among the
            // non-cancelled tests.
            var parent = test.Order.NotCancelledTests().SingleOrDefault(t => t.TestId == test.ParentTestId);

            if (parent == null)
                return;

            parent.RefreshStatus();
        }

        private static bool HasSlowGrowth(this M2MOrderTest test)
        {
            return test.MicrobiologyFinalResult != null && test.MicrobiologyFinalResult.SlowGrowth;
        }

        private static void ExcludeParentsFromInvoice(this M2MOrderTest test)
        {
            var tempTest = test;
            // Walks upward one ancestor at a time and marks each one EXCLUDED. It stops when an
            // ancestor has no ParentTestId or cannot be found among the non-cancelled tests.
            while (tempTest != null && tempTest.ParentTestId.HasValue)
            {
                tempTest = test.Order.NotCancelledTests().FirstOrDefault(t => t.TestId == tempTest.ParentTestId);

                if (tempTest != null)
                {
                    tempTest.BillingLevel = BillChargeStatus.EXCLUDED;
                }
            }
        }

        /// <summary>
        /// Recurses downward through nested profiles and groups, marking every non-cancelled
        /// descendant EXCLUDED. Each recursive call checks its own test type, so the children of a
        /// child that is not a group are left alone.
        /// </summary>
        private static void ExcludeChildrenFromInvoice(this M2MOrderTest test)
        {
            if (test.Test.Type == TestType.PROFILE || test.Test.Type == TestType.GROUP)
            {
                var children = test.Order.NotCancelledTests().Where(t => t.ParentTestId == test.TestId);

                foreach (var child in children)
                {
                    child.BillingLevel = BillChargeStatus.EXCLUDED;
                    child.ExcludeChildrenFromInvoice();
                }
            }
        }

        public static M2MOrderTest Parent(this M2MOrderTest self, bool includeCancelled = false)
        {
            // With includeCancelled set, the search runs over all of the order's Tests; otherwise
            // a cancelled parent is treated as absent and null is returned.
            if (includeCancelled)
            {
                if (self.ParentTestId.HasValue)
                {
                    return self.Order.Tests.FirstOrDefault(t => t.TestId == self.ParentTestId.Value);
                }
                return null;
            }

            if (self.ParentTestId.HasValue)
            {
                return self.Order.NotCancelledTests().FirstOrDefault(t => t.TestId == self.ParentTestId.Value);
            }

            return null;
        }

        /// <summary>
        /// A lazy iterator that yields at most two ids: the direct parent and the grandparent. For
        /// a chain C to B to A, it yields B's and then A's TestId for C. The grandparent is yielded
        /// only if the parent is found among the non-cancelled tests, and ancestors above it are
        /// never yielded.
        /// </summary>
        public static IEnumerable<int> GetParentIds(this M2MOrderTest test)
        {
            if (!test.ParentTestId.HasValue)
                yield break;

            yield return test.ParentTestId.Value;

            var parent = test.Order.NotCancelledTests().FirstOrDefault(t => t.TestId == test.ParentTestId.Value);

            if (parent != null && parent.ParentTestId.HasValue)
            {
                yield return parent.ParentTestId.Value;
            }

            yield break;
        }

        public static bool HasParent(this M2MOrderTest ntest, int testId)
        {
            // Ids of zero or below never match, so false is returned without walking the chain.
            if (testId <= 0)
                return false;

            var test = ntest;

            // Compares the ParentTest navigation's Id at each level, then moves to the
            // non-cancelled order test whose TestId is that Id. The walk ends when an ancestor has
            // no ParentTest or is not found.
            while (test != null && test.ParentTest != null)
            {
                if (test.ParentTest.Id == testId)
                    return true;

                test = ntest.Order.NotCancelledTests().FirstOrDefault(t => t.TestId == test.ParentTest.Id);
            }

            return false;
        }

        public static void RemoveCalls(this M2MOrderTest test)
        {
            if (test.Calls == null)
                return;

            // Takes a ToList snapshot so that removing items from Calls does not break the
            // enumeration over it.
            foreach (var call in test.Calls.ToList())
            {
                test.Calls.Remove(call);
            }
        }

        public static string OrderingPhysicianName(this M2MOrderTest self)
        {
            // Checks the PhysicianId foreign key rather than the Physician navigation; no
            // physician gives an empty string, not null.
            if (!self.PhysicianId.HasValue)
                return "";

            return self.Physician.FullName();
        }

        public static bool HasResult(this M2MOrderTest self)
        {
            // Non-string sensitivity and culture tests keep their result in the microbiology
            // entities, so "has a result" here means a status other than WITHOUT_RESULT. Because
            // RefreshStatus calls this, the answer depends on the status set by the previous
            // refresh.
            if ((self.Test.Type == TestType.SENSITIVITY || self.Test.Type == TestType.CULTURE) &&
                self.Test.ResultType != ResultType.STRING)
            {
                return self.Status != TestStatus.WITHOUT_RESULT;
            }

            return !string.IsNullOrEmpty(self.GetResult());
        }

        public static string GetFlag(this M2MOrderTest self)
        {
            return self.ValidRun == null ? null : self.ValidRun.Flag;
        }

        public static void SetFlag(this M2MOrderTest self, string value)
        {
            if (self.ValidRun != null)
                self.ValidRun.Flag = value;
        }

        public static string GetSymbol(this M2MOrderTest self)
        {
            return self.ValidRun == null
                       ? string.Empty
                       : self.ValidRun.Symbol;
        }

        public static void SetSymbol(this M2MOrderTest self, string value)
        {
            if (self.ValidRun != null)
                self.ValidRun.Symbol = value;
        }

        public static string GetResult(this M2MOrderTest self)
        {
            // Panels, profiles and groups hold no result of their own, so reading gives null and
            // SetResult ignores writes.
            if (self.Test.Type == TestType.PANEL ||
                self.Test.Type == TestType.PROFILE ||
                self.Test.Type == TestType.GROUP)
            {
                return null;
            }

            // Both constants combine enum values with bitwise OR. HasFlag is true when every bit
            // of the test's value is also set in the combined constant, so the SpecialResult
            // branch is meant for NUMERIC or FORMULA results on CALC_TOX or CONF_TOX tests,
            // matching where SetResult stores them.
            const ResultType couldHaveSpecialResult = ResultType.NUMERIC | ResultType.FORMULA;
            const TestType typeWithOutSpecialResult = TestType.CALC_TOX | TestType.CONF_TOX;

            if (self.ValidRun == null)
                return null;

            return couldHaveSpecialResult.HasFlag(self.Test.ResultType) &&
                   typeWithOutSpecialResult.HasFlag(self.Test.Type)
                       ? self.ValidRun.SpecialResult
                       : self.ValidRun.Result;
        }

        public static void SetResult(this M2MOrderTest self, string value)
        {
            if (self.Test.Type == TestType.PANEL ||
                self.Test.Type == TestType.PROFILE ||
                self.Test.Type == TestType.GROUP)
            {
                return;
            }

            if (self.ValidRun == null)
            {
                // The first write creates the run that becomes ValidRun. Its RunNumber is one past
                // the existing run count, for example 3 when two runs already exist, and it is
                // flagged IsTheOne.
                self.ValidRun = new TestRun
                {
                    ResultEnteredDate = DateTime.Now,
                    RunNumber = (self.Runs == null || !self.Runs.Any() ? 1 : self.Runs.Count + 1),
                    IsTheOne = true
                };
                // Numeric and formula toxicology values go to SpecialResult so they are read back
                // through the same branch GetResult uses.
                if ((self.Test.ResultType == ResultType.NUMERIC || self.Test.ResultType == ResultType.FORMULA) &&
                    (self.Test.Type == TestType.CALC_TOX || self.Test.Type == TestType.CONF_TOX))
                    self.ValidRun.SpecialResult = value;
                else
                    self.ValidRun.Result = value;

                // The new run is linked both ways, into Runs and back to this test and its Id, and
                // it takes a copy of the test's current Comments reference.
                self.Runs.Add(self.ValidRun);
                self.ValidRun.Parent = self;
                self.ValidRun.ParentId = self.Id;
                self.ValidRun.Comments = self.Comments;
            }
            else
            {
                if ((self.Test.ResultType == ResultType.NUMERIC || self.Test.ResultType == ResultType.FORMULA) &&
                    (self.Test.Type == TestType.CALC_TOX || self.Test.Type == TestType.CONF_TOX))
                    self.ValidRun.SpecialResult = value;
                else
                    self.ValidRun.Result = value;

                // Overwriting a result keeps the same run but restamps its entry date.
                self.ValidRun.ResultEnteredDate = DateTime.Now;
            }
        }

        public static int TestGroupSort(this M2MOrderTest self)
        {
            // Tests without a group, or with a Sort of zero or less, get int.MaxValue so that
            // ascending sorts put them last.
            return self.Test.TestGroup != null ? self.Test.TestGroup.OrdinalNumber : int.MaxValue;
        }

        public static int TestSort(this M2MOrderTest self)
        {
            return self.Test.Sort > 0 ? self.Test.Sort : int.MaxValue;
        }

        public static string DeltaCheckText(this M2MOrderTest self)
        {
            return self.ValidRun != null && self.ValidRun.DeltaCheckId.HasValue ? "DELTA" : null;
        }

        public static string GetSpecialResult(this M2MOrderTest self)
        {
            return self.ValidRun == null ? null : self.ValidRun.SpecialResult;
        }

        public static decimal? GetDecimalResult(this M2MOrderTest self)
        {
            decimal val;

            // Uses GetResult, so toxicology numeric values come from SpecialResult. Parsing uses
            // the current culture, and a null or non-numeric result gives null.
            if (!decimal.TryParse(self.GetResult(), out val))
                return null;

            return val;
        }

        public static string GetResultRounded(this M2MOrderTest self)
        {
            // A negative ResultScale means "not set" and falls back to 9 decimal places.
            var rounded = self.Test.ResultScale >= 0 ? self.Test.ResultScale : 9;

            var decimalResult = self.GetDecimalResult();

            if (decimalResult == null)
                return self.GetResult();

            // decimal.Round uses banker's rounding, so "2.345" at scale 2 becomes "2.34", while
            // "2.355" becomes "2.36". The output uses the invariant culture even though the input
            // was parsed with the current culture. Non-numeric results are returned unrounded.
            return decimal.Round(decimalResult.Value, rounded).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A lazy iterator: only SENSITIVITY tests with a procedure collection yield anything, and
        /// every other test gives an empty sequence, never null.
        /// </summary>
        public static IEnumerable<M2MProcedureM2MOrderTest> GetProcedures(this M2MOrderTest self)
        {
            if (self.Test.Type != TestType.SENSITIVITY)
                yield break;

            if (self.M2MProcedureM2MOrderTests != null)
            {
                foreach (var procedure in self.M2MProcedureM2MOrderTests)
                {
                    yield return procedure;
                }
            }

            yield break;
        }

        public static string GetToxicologyVerification(this M2MOrderTest self)
        {
            return self.ValidRun == null ? null : self.ValidRun.ToxicologyVerificationValue;
        }

        public static void SetToxicologyVerification(this M2MOrderTest self, string value)
        {
            if (self.ValidRun != null)
                self.ValidRun.ToxicologyVerificationValue = value;
        }

        public static DateTime? GetResultEnteredDate(this M2MOrderTest self)
        {
            return self.ValidRun == null ? null : self.ValidRun.ResultEnteredDate;
        }

        public static bool IsAvailableForBillingRule(this M2MOrderTest self)
        {
            // Recursive: true only when this test and every non-cancelled ancestor above it are
            // EXCLUDED. For example, an EXCLUDED child under a parent that is not excluded gives
            // false.
            return self.BillingLevel == BillChargeStatus.EXCLUDED && self.IsParentAvailableForBillingRule();
        }

        public static bool IsParentAvailableForBillingRule(this M2MOrderTest self)
        {
            // Calls Parent() twice, so the parent lookup runs again for the recursive check.
            return self.Parent() == null || self.Parent().IsAvailableForBillingRule();
        }

        #region Result Report As

        public static string GetReportAs(this M2MOrderTest self)
        {
            return self.ValidRun == null ? null : self.ValidRun.ReportAs;
        }

        public static void SetReportAs(this M2MOrderTest self, string value)
        {
            if (self.ValidRun != null)
                self.ValidRun.ReportAs = value;
        }

        #endregion

        public static string ResultFormatted(this M2MOrderTest self)
        {
            // Groups and profiles, and rows with no Test loaded, show an empty string rather than
            // a status text.
            if (self.Test == null || self.Test.Type == TestType.GROUP || self.Test.Type == TestType.PROFILE)
                return string.Empty;

            // The empty-result text comes from OrderStatus.WITHOUT_RESULT, not TestStatus.
            if (string.IsNullOrEmpty(self.GetResult()))
                return EnumUtils.ValueToString(OrderStatus.WITHOUT_RESULT);

            return ResultRoundedSymbol(self);
        }

        public static string ResultRoundedSymbol(this M2MOrderTest self)
        {
            // A non-empty symbol is put before the value with a single space, so a symbol "<" and
            // a result "0.5" give "< 0.5".
            return string.IsNullOrEmpty(self.GetSymbol())
                       ? self.GetResultRounded()
                       : (self.GetSymbol() + " " + self.GetResultRounded());
        }

        #region Cutoff method

        public static string GetCutoff(this M2MOrderTest self)
        {
            return self.ValidRun == null ? null : self.ValidRun.Cutoff;
        }

        public static void SetCutoff(this M2MOrderTest self, string value)
        {
            if (self.ValidRun != null)
                self.ValidRun.Cutoff = value;
        }

        #endregion

        public static string Name(this M2MOrderTest self)
        {
            // Prefers ShortName, falls back to Name, and never returns null.
            return string.IsNullOrEmpty(self.Test.ShortName) ? (string.IsNullOrEmpty(self.Test.Name) ? string.Empty : self.Test.Name) : self.Test.ShortName;
        }

        public static bool ContainsBillingRule(this M2MOrderTest self, int billlingRuleId)
        {
            return self.TestBillingRules.Any(t => t.Id == billlingRuleId);
        }

        public static bool HasCriticalData(this M2MOrderTest self)
        {
            // Critical data counts only once a confirmation reason other than UNSETTED has been
            // recorded.
            return self.CriticalResultData != null && self.CriticalResultData.ConfirmationReason != ResultConfirmationReason.UNSETTED;
        }

        public static string MicrobiologyFinalResultText(this M2MOrderTest self)
        {
            if (self.MicrobiologyFinalResult == null || self.MicrobiologyFinalResult.Organisms == null || !self.MicrobiologyFinalResult.Organisms.Any())
                return null;

            // Joins organisms with "; ", adding the culture quantity's short name in parentheses
            // when one is set. For example, an organism with quantity Q and an organism without
            // one give "NameA(Q); NameB".
            return string.Join("; ", self.MicrobiologyFinalResult?.Organisms.Select(r => r.CultureQuantity == null ? r.Organism.Name : r.Organism.Name + "(" + r.CultureQuantity.ShortName + ")"));
        }

        public static string InternalDisplayResult(this M2MOrderTest self)
        {
            // Cancelled tests are caught first, before any type or status check.
            if (self.Cancelled)
                return "CANCELLED";

            switch (self.Test.Type)
            {
                case TestType.SENSITIVITY:
                    {
                        if (self.Status == TestStatus.FINALREPORTED)
                            return self.MicrobiologyFinalResultText();
                        return self.Status == TestStatus.PRELIMINARYREPORTED
                                   ? self.MicrobiologyPreliminaryResultText()
                                   : EnumUtils.ValueToString(self.Status);
                    }
                case TestType.CALC_TOX:
                case TestType.CONF_TOX:
                    {
                        if (self.Status != TestStatus.FINALREPORTED)
                            return EnumUtils.ValueToString(self.Status);
                        return self.GetReportAs();
                    }
            }

            if (self.Test.ResultType == ResultType.NUMERIC)
            {
                if (self.Status != TestStatus.FINALREPORTED)
                    return EnumUtils.ValueToString(self.Status);
                return self.GetReportAs();
            }

            // Comment-type results are shown as stored, without the rounding or symbol used for
            // other types.
            if (self.Test.ResultType == ResultType.COMMENT)
            {
                if (self.Status != TestStatus.FINALREPORTED)
                    return EnumUtils.ValueToString(self.Status);
                return self.GetResult();
            }

            if (self.Status != TestStatus.FINALREPORTED)
                return EnumUtils.ValueToString(self.Status);

            return self.ResultRoundedSymbol();
        }

        public static string MicrobiologyPreliminaryResultText(this M2MOrderTest self)
        {
            // An empty findings collection gives an empty string from string.Join. The
            // final-result text instead gives null when there are no organisms.
            if (self.MicrobiologyPreliminaryResult == null || self.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults == null)
                return null;

            return string.Join("; ", self.MicrobiologyPreliminaryResult?.M2MFindingMicrobiologyPreliminaryResults
                       .Select(r => r.CultureQuantity == null ? r.GetFindingName() : r.GetFindingName() + "(" + r.CultureQuantity.ShortName + ")"));
        }

        public static string DisplayFlag(this M2MOrderTest self)
        {
            // Toxicology tests never show a flag, other tests show one only when final, and
            // sensitivity tests take MicroFlag instead of the run's flag.
            return self.Test.Type == TestType.CALC_TOX || self.Test.Type == TestType.CONF_TOX
                       ? string.Empty
                       : self.Status != TestStatus.FINALREPORTED
                             ? string.Empty
                             : self.Test.Type == TestType.SENSITIVITY ? self.MicroFlag : self.GetFlag();
        }

        public static string RealFlag(this M2MOrderTest self)
        {
            // Graph-type results keep their flag in MicroFlag; all other types read it from the
            // valid run.
            return self.Test.ResultType == ResultType.GRAPH ? self.MicroFlag : self.GetFlag();
        }

        public static string MixedResult(this M2MOrderTest self)
        {
            // Graph results have no inline value, so a fixed prompt is shown in their place.
            return self.Test.ResultType == ResultType.GRAPH ? "VIEW REPORT" : self.ResultRoundedSymbol();
        }

        public static IEnumerable<M2MOrderTest> GetToxicologyResult(this IEnumerable<M2MOrderTest> tests)
        {
            // The filter is lazy and runs each time the sequence is enumerated.
            return tests.Where(t => t.Test.Type == TestType.CALC_TOX || t.Test.Type == TestType.CONF_TOX);
        }

        public static string TestCode(this M2MOrderTest self)
        {
            if (self.Test == null)
                return string.Empty;

            return self.Test.Code;
        }

        public static string ParentTestName(this M2MOrderTest self)
        {
            // Returns the parent test definition's ShortName; an empty string only when there is
            // no ParentTest.
            if (self.ParentTest == null)
                return string.Empty;

            return self.ParentTest.ShortName;
        }
    }
}
