/*
 * Builds an abnormal-results summary for orders. It takes flagged results from non-cancelled
 * tests, adds comment rows and toxicology rows, and passes the combined list to the report as one
 * data source. The constructor fixes which flags count as abnormal. That same predicate decides
 * which orders FilterReportDataGeneric keeps and which tests ConfigureForGeneric turns into rows.
 * The showImages parameter passes on a flag that only the constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SysEnum = MIVITIX.Core.BusinessLogic.Utils.EnumHelper;
using IDataReport = MIVITIX.LIS.Reports.Core.IReportProxy;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class AbnormalSummaryReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Chosen once in the constructor and used by both overrides, so the order filter and the
        /// row selection always agree on what counts as abnormal.
        /// </summary>
        private readonly Func<M2MOrderTest, bool> orderTestPredicate;
        private readonly Func<M2MOrderTest, bool> validTestToxicologyPredicate;
        /// <summary>
        /// True only for TestsValidations and AbnormalSummaryReport; it is reported as the
        /// showImages parameter.
        /// </summary>
        private bool excludeToxicologyLabOverride;
        /// <summary>
        /// String form of the Provided verification value, worked out once and compared with each
        /// test's GetToxicologyVerification result.
        /// </summary>
        private static readonly string toxicologyRxVerification = SysEnum.ValueToString(ToxicologyRxVerification.Provided, true);

        /// <summary>
        /// Whatever the type argument, the base class always receives AbnormalSummaryReport; the
        /// argument only selects the flag predicate.
        /// </summary>
        public AbnormalSummaryReportBuilder(IDataReport report, ReportTypeEnum type, ReportFormat format)
            : base(report, ReportTypeEnum.AbnormalSummaryReport, format)
        {

            validTestToxicologyPredicate = m => m.Test.Type == TestType.Toxicology;

            // Any type other than these three throws before any field beyond the toxicology
            // predicate is set.
            if (type != ReportTypeEnum.TestsValidations && type != ReportTypeEnum.OrderValidationReport && type != ReportTypeEnum.AbnormalSummaryReport)
                throw new System.InvalidOperationException();

            if (type == ReportTypeEnum.TestsValidations || type == ReportTypeEnum.AbnormalSummaryReport)
            {
                // Matches a flag containing H, L or A anywhere in it, so "HH" or "LA" also
                // qualify.
                orderTestPredicate = m => m.ValidRun.Flag != null && (m.ValidRun.Flag.Contains("H") || m.ValidRun.Flag.Contains("L") || m.ValidRun.Flag.Contains("A"));
                excludeToxicologyLabOverride = true;
            }
            else
                orderTestPredicate = m => m.ValidRun.Flag != null && m.ValidRun.Flag.Contains("A");

        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Flattens every order's tests, drops cancelled ones, then applies the domain
            // restrictions; the toxicology steps below reuse this list.
            var commentsAndImages = this.ApplyDomainRestrinctions(items.SelectMany(o => o.Tests).Where(m => !m.Cancelled)).ToList();

            // second filter
            var tests = commentsAndImages.Where(c => (c.ValidRun != null)
                                            && (c.ValidRun.Flag != null)
                                            && (c.Test.Type != TestType.Panel)
                                            && (c.Test.Type != TestType.Toxicology)
                                            && (c.Test.Type != TestType.Image)
                                            && (orderTestPredicate(c)))
                                        .ToList();

            // Each abnormal non-toxicology test becomes one row together with its order.
            var labResults = tests.Select(m => new LaboratoryResultViewModel(m, m.Order)).ToList();

            // check for lines with comments
            var commentLines = OrderReportHelpers.LgetCommentLines(tests.Where(m => (m.Released)
                                        && ((!string.IsNullOrEmpty(m.Comments))
                                            || (!string.IsNullOrEmpty(m.Test.ResultReportComments)))),
                                        ReportToxicologyResultType.Default);
            // Comment rows come only from released tests that already passed the abnormal filter
            // and have a test or result-report comment.
            labResults.AddRange(commentLines);

            // handle toxicology results
            var toxicologyLabResults = commentsAndImages.Where(validTestToxicologyPredicate).ToList();

            // Pairs each toxicology test's order with that order's medications and groups them per
            // order. The inner GroupBy removes duplicate ids, which appear when one order has
            // several toxicology tests.
            var validTestsToxicologyMedications = toxicologyLabResults.Select(o => o.Order).SelectMany(o => o.Medications,
                (m, o) => new { OrderId = m.Id, MedicationID = o.Id }).GroupBy(g => new { g.OrderId })
                .Select(s => new { OrderID = s.Key.OrderId, MedicationIds = s.GroupBy(l => l.MedicationID).Select(l => l.Key).ToArray() })
                .ToList();

            //handle positives
            var resultsForPositives = toxicologyLabResults.Where(c => (c.GetToxicologyVerification() == toxicologyRxVerification) && c.ValidRun != null
                                           && c.ValidRun.SpecialResult == "Negative"
                                           && c.Released);
            // For a negative, released test with provided verification, one UnexpectedNegative row
            // is made for each test medication that is also on its order. Example: order
            // medications {1,2} and test medications {2,3} give one row, for medication 2.
            var toxicologyPositives = resultsForPositives.SelectMany(c => c.Test.Medications.Where(l => validTestsToxicologyMedications.Where(s => s.OrderID == c.OrderId).SelectMany(s => s.MedicationIds).Contains(l.Id))
                                        .Select(m => new LaboratoryResultViewModel(c, ReportToxicologyResultType.UnexpectedNegative, m, c.Order))).ToList();
            labResults.AddRange(toxicologyPositives);

            //handle negatives
            var resultsForNegatives = toxicologyLabResults.Where(c => (c.GetToxicologyVerification() == toxicologyRxVerification) && c.ValidRun != null
                                           && (c.ValidRun.SpecialResult == "Negative")
                                           && !c.ValidRun.ReportAs.ToLower().Contains("abn")
                                           && c.Released);
            // The same tests, minus those whose ReportAs contains "abn" in any case, each give one
            // Negative row with no medication.
            var toxicologyNegatives = resultsForNegatives
                .Select(c => new LaboratoryResultViewModel(c, ReportToxicologyResultType.Negative, null, c.Order)).ToList();
            labResults.AddRange(toxicologyNegatives);

            // Rows are added in order: abnormal results, comments, unexpected negatives,
            // negatives.
            AddDataSource(nameof(LaboratoryResultViewModel), labResults);
            AddParameter("showImages", excludeToxicologyLabOverride);
        }

        /// <summary>
        /// Keeps an order only if at least one non-cancelled, released, non-panel test matches the
        /// abnormal predicate.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items.Where(o1 => o1.NotCancelledTests().Any(o2 => o2.Released
                                    && o2.Test.Type != TestType.Panel && orderTestPredicate(o2)));
        }
    }
}
