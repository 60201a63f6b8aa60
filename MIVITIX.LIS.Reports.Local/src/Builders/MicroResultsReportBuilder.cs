/*
 * Builds a microbiology result report from orders. Orders and their tests pass through the domain
 * restrictions, and only orders that keep at least one non-cancelled microbiology test remain.
 * Each remaining order gets one summary view model, followed by the microbiology result rows for
 * those tests. The combined list becomes the data source, and lab name, address and phone from
 * settings become report parameters. FilterReportDataGeneric decides which orders are eligible,
 * and Path picks the report definition by format.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.LIS.Reports.Local.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class MicroResultsReportBuilder : ReportBuilder<Order>
    {
        private readonly bool excludeResultVerification;

        /// <summary>
        /// Base configuration is fixed to MicroResults, while the caller must request
        /// MicroResultsVerificationReport. Any other requested type throws.
        /// </summary>
        public MicroResultsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, ReportTypeEnum.MicroResults, format)
        {
            if (type != ReportTypeEnum.MicroResultsVerificationReport)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Configures the report for tests of type 'Micro'
        /// </summary>
        /// <param name="items"></param>
        /// <param name="context"></param>
        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            var list = new List<LaboratoryResultViewModel>();

            // Orders are restricted first, so only tests belonging to orders that survive the
            // restrictions are considered for the microbiology list.
            var localizedOrders = ApplyDomainRestrinctions<Order>(items).ToList();
            // Cancelled and non-microbiology tests are dropped before the domain restrictions apply,
            // so they never produce result rows.
            var localizedOrderTest = ApplyDomainRestrinctions(localizedOrders.SelectMany(o => o.Tests.Where(t => !t.Cancelled && t.Test.Type == TestType.Microbiology))).ToList();

            // Get the list of orders which contains at least one microbiology test
            localizedOrders = localizedOrders.Where(o => localizedOrderTest.Any(m2M => m2M.OrderId == o.Id)).ToList();

            var labDirector = ToxicologyReportHelpers.GetLabDirector(context);

            // one LaboratoryResultViewModel per order
            var lrVM = localizedOrders.Select(o => new LaboratoryResultViewModel(o, labDirector));
            // Summary rows sit ahead of the microbiology result rows in the list because they are
            // added first.
            list.AddRange(lrVM);

            // Get list of microbiology results
            var microbiologyResults = LaboratoryReportHelpers.GetMicrobiologyResults(localizedOrderTest);

            // Merge the microbiology results with the rest of results
            list.AddRange(microbiologyResults);

            IReportBuilder data = AddDataSource(list);

            //  Parameters
            AddParameter(ReportParameters.LabName, Setting.GetValue(Settings.Keys.LabName));
            AddParameter(ReportParameters.LabAddress, Setting.GetValue(Settings.Keys.LabAddress));
            IReportBuilder p2 = AddParameter(ReportParameters.LabPhone, Setting.GetValue(Settings.Keys.LabPhone));
        }

        /// <summary>
        /// Keeps every cancelled order. Any other order stays only if it has at least one
        /// not-cancelled test that is neither CultureAndSensitivity nor Antibiogram and is released
        /// or preliminarily released. For example, an order whose only such test is unreleased is
        /// dropped.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items
                .Where(o => o.Status == OrderStatus.Cancelled || (o.NotCancelledTests() != null &&
                    o.NotCancelledTests().Any(t => t.Test.Type != TestType.CultureAndSensitivity && t.Test.Type != TestType.Antibiogram &&
                                        (t.Released || t.PreliminaryReleased))));
        }

        public override string Path
        {
            get
            {
                // Appends the Pdf format's string value to the default laboratory result path only
                // for Pdf output. Other formats use the default path unchanged.
                return Setting.GetLaboratoryResultDefault() +
                    (this.Format == ReportFormat.Pdf ? MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ReportFormat.Pdf, false) : string.Empty);
            }
        }
    }
}
