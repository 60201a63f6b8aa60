/*
 * Builds the laboratory results report from a list of orders. The constructor accepts only six
 * laboratory report types and turns on grouped result ordering for the microbiology type alone.
 * ConfigureForGeneric narrows the orders and their non-cancelled tests and keeps only orders that
 * still have such a test. It then builds one flat list of view models: order header rows with the
 * lab director, then normal/abnormal, microbiology, toxicology and cancelled-test rows from the
 * helpers. That list becomes the data source, and image settings become parameters.
 * FilterReportDataGeneric decides which orders qualify, and Path picks the template file.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.LIS.Reports.Local.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Reports that compile Laboratory tests results
    /// </summary>
    /// <seealso cref="MIVITIX.LIS.Reports.Core.ReportBuilder{MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order}" />
    public class LaboratoryResultsReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Set once in the constructor and true only for LaboratoryMicrobiology; it is passed to
        /// GetNormalandAbnormalsResults to choose how result rows are grouped.
        /// </summary>
        private readonly bool _isResultOrderGrouped;

        /// <summary>
        /// Initializes a new instance of the <see cref="LaboratoryResultsReportBuilder"/> class.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        public LaboratoryResultsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            // Any type outside these six throws, so the builder cannot be created for other report
            // types.
            if (type != ReportTypeEnum.LaboratoryResult
                && type != ReportTypeEnum.LaboratoryResultDefault
                && type != ReportTypeEnum.LaboratoryMicrobiology
                && type != ReportTypeEnum.LaboratoryToxicology
                && type != ReportTypeEnum.LaboratoryResultsBase64
                && type != ReportTypeEnum.LaboratoryResultReport)
                throw new InvalidOperationException();

            _isResultOrderGrouped = type == ReportTypeEnum.LaboratoryMicrobiology;
        }

        /// <summary>
        /// Configures for generic.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="context">The context.</param>
        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            List<M2MOrderTest> tests;
            string labDirector;
            var viewModel = new List<LaboratoryResultViewModel>();
            var data = ApplyDomainRestrinctions(items).ToList();
            // The Tests of every restricted order are flattened with cancelled ones removed, and
            // that test list goes through ApplyDomainRestrinctions again.
            tests = ApplyDomainRestrinctions(data
               .SelectMany(a => a.Tests.Where(t => !t.Cancelled)))
               .ToList();
   
            // Drops orders that have no remaining test. For example, an order whose tests are all
            // cancelled gets no header row.
            data = data.Where(
                f =>
                    tests.Any(a => a.OrderId == f.Id))
                .ToList();

           
            labDirector = ToxicologyReportHelpers.GetLabDirector(context);
            // Each kept order becomes a header row, and all of them carry the same lab director
            // value.
            var orders = data.Select(a => new LaboratoryResultViewModel(a, labDirector));
            viewModel.AddRange(orders);
            var normalAndAbnormals = LaboratoryReportHelpers.GetNormalandAbnormalsResults(tests, _isResultOrderGrouped);
            viewModel.AddRange(normalAndAbnormals);

            var microbiologyResults = LaboratoryReportHelpers.GetMicrobiologyResults(tests);
            viewModel.AddRange(microbiologyResults);

            // The group id comes back as an out value and is handed to the report as the
            // ToxicologyGroupID parameter.
            var toxicologyResults = LaboratoryReportHelpers.GetToxicologyResults(context, tests, out string toxicologyGroupID, true);
            viewModel.AddRange(toxicologyResults);
            AddParameter("ToxicologyGroupID", toxicologyGroupID);

            // Ids come from the non-cancelled test list, so cancelled tests are looked up only for
            // orders that still have at least one active test.
            var orderTestIds = tests.Select(t => t.OrderId).Distinct().ToArray();
            var testCancelled = LaboratoryReportHelpers.GetTestCanceled(context, orderTestIds);
            viewModel.AddRange(testCancelled);

            var report = AddDataSource(viewModel);
            // Order header rows do not count here: the report is marked empty when all four result
            // lists are empty, even if orders were added.
            IsEmptyReport = normalAndAbnormals.Any() == false && microbiologyResults.Any() == false && toxicologyResults.Any() == false && testCancelled.Any() == false;
            var osStackHolder = AddParameter("LogoOsstemholder", Setting.GetValue(Settings.lab_result_sigla_path));
            var labLogo = AddParameter("Lab_Logo", Setting.GetValue(Settings.Lab_Logo));
            var headerImageParameter = AddParameter("HeaderImageParameter", Setting.GetValue(Settings.Lab_headinglogo));
        }
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            // An order qualifies if it is InProcess, or if a non-cancelled test that is neither
            // Micro nor Toxcology is Released or PreliminaryReleased. For example, a completed
            // order whose only released test is Micro is excluded.
            return items.Where(a => a.Status == OrderStatus.InProcess 
            || (
            a.NotCancelledTests() != null 
            && a.NotCancelledTests()
            .Any(t => t.Test.Type != TestType.Micro && t.Test.Type != TestType.Toxcology && (t.Released || t.PreliminaryReleased))));
        }
        public override string Path
        {
            get
            {
                // For the Doc format, the string form of ReportFormat.Doc is appended to the
                // default path; every other format uses the path unchanged.
                var path = Setting.GetLaboratoryResultDefault();
                var docType = Format == ReportFormat.Doc ? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ReportFormat.Doc, false) : string.Empty;
                return path + docType;
            }
        }
    }
}
