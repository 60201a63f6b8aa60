/*
 * Turns the results on an order's tests into audit entries under three labels. Each of the three
 * monitors keeps only tests whose GetResult() is neither "0" nor empty. It then projects each test
 * into a record of test id, short name, result text, unit and flag. The reviewed and released
 * monitors also require the test's Reviewed or Released flag. Two records match when TestId and
 * Result are equal, and each monitor turns a record into a one-line label. GetNewActionLog makes
 * these entries go into a ResultsActionLog.
 */
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    [Obsolete("This wont be used anymore.")]
    public class ResultsChangesMonitor : ObjectChangesMonitor<Order>
    {
        /// <summary>
        /// Registers three independent list monitors over the same order tests: all results,
        /// reviewed ones and released ones. Each writes under its own label to a ResultsActionLog.
        /// </summary>
        public ResultsChangesMonitor()
        {
            AddResultsMonitor();
            AddReviewedResultsMonitor();
            AddReleasedResultsMonitor();
        }

        /// <summary>
        /// Returns a ResultsActionLog, so entries from all three monitors share that log type.
        /// </summary>
        protected override ActionLog GetNewActionLog()
        {
            return new ResultsActionLog();
        }

        private void AddResultsMonitor()
        {
            // Parent and MultiResult tests use GetReportAs() as their result text, and all other
            // types use ResultRoundedSymbol(). The equality check compares only TestId and Result.
            // So TestId 7 with "5.4" and flag "H" still matches TestId 7 with "5.4" and no flag,
            // and a change in unit or flag alone finds no difference.
            AddListPropertyChangeMonitor(
            order =>
                order.Tests.Where(t => t.GetResult() != "0" && !String.IsNullOrEmpty(t.GetResult())).Select(
                    t =>
                        new
                        {
                            TestId = t.TestId,
                            Test = t.Test.ShortName,
                            Result = (t.Test.Type == TestType.Parent || t.Test.Type == TestType.MultiResult)
                                ? t.GetReportAs()
                                : t.ResultRoundedSymbol(),
                            MeasuringUnit = t.MeasuringUnit,
                            Flag = t.GetFlag()
                        }).ToList(), "RESULTS",
                (r1, r2) => r1.TestId == r2.TestId && r1.Result == r2.Result,
                r =>
                {
                    // With Test "GLU", Result "5.4", unit "mmol/L" and flag "H", the label is
                    // "GLU:  5.4 mmol/L  H". The unit and flag are left out when empty.
                    string result = r.Test + ":  " + r.Result;
                    // A null or empty unit adds nothing, not even the separating space.
                    if (!String.IsNullOrEmpty(r.MeasuringUnit))
                    {
                        result += " " + r.MeasuringUnit;
                    }

                    if (!String.IsNullOrEmpty(r.Flag))
                    {
                        result += "  " + r.Flag;
                    }
                    return result;
                });
        }

        private void AddReviewedResultsMonitor()
        {
            // This monitor uses ResultRoundedSymbol() for every test type, with no Parent or
            // MultiResult branch. Only tests with Reviewed set are listed, so clearing Reviewed
            // drops the test from this list even if its result is unchanged.
            AddListPropertyChangeMonitor(
            order =>
                order.Tests.Where(t => t.GetResult() != "0" && !String.IsNullOrEmpty(t.GetResult()) && t.Reviewed).Select(
                    t =>
                        new
                        {
                            TestId = t.TestId,
                            Test = t.Test.ShortName,
                            Result = t.ResultRoundedSymbol(),
                            MeasuringUnit = t.MeasuringUnit,
                            Flag = t.GetFlag()
                        }).ToList(), "REVIEWED RESULTS",
                (r1, r2) => r1.TestId == r2.TestId && r1.Result == r2.Result,
                r =>
                {
                    // Same label format as the all-results monitor: name, two spaces, result, then
                    // the optional unit and flag.
                    string result = r.Test + ":  " + r.Result;
                    if (!String.IsNullOrEmpty(r.MeasuringUnit))
                    {
                        result += " " + r.MeasuringUnit;
                    }

                    if (!String.IsNullOrEmpty(r.Flag))
                    {
                        result += "  " + r.Flag;
                    }
                    return result;
                });
        }

        private void AddReleasedResultsMonitor()
        {
            // This works like the reviewed monitor but keys on Released. A test that is reviewed
            // but not released shows only under REVIEWED RESULTS and RESULTS.
            AddListPropertyChangeMonitor(
            order =>
                order.Tests.Where(t => t.GetResult() != "0" && !String.IsNullOrEmpty(t.GetResult()) && t.Released).Select(
                    t =>
                        new
                        {
                            TestId = t.TestId,
                            Test = t.Test.ShortName,
                            Result = t.ResultRoundedSymbol(),
                            MeasuringUnit = t.MeasuringUnit,
                            Flag = t.GetFlag()
                        }).ToList(), "RELEASED RESULTS",
                (r1, r2) => r1.TestId == r2.TestId && r1.Result == r2.Result,
                r =>
                {
                    // Same label format again, so an entry reads the same under each of the three
                    // labels.
                    string result = r.Test + ":  " + r.Result;
                    if (!String.IsNullOrEmpty(r.MeasuringUnit))
                    {
                        result += " " + r.MeasuringUnit;
                    }

                    if (!String.IsNullOrEmpty(r.Flag))
                    {
                        result += "  " + r.Flag;
                    }
                    return result;
                });
        }
    }
}
