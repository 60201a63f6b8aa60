using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local;
using MIVITIX.LIS.Reports.Local.Builders;

namespace Billing
{
    /// <summary>
    /// Represents a standing order report.
    /// </summary>
    internal class StandingOrderReportBuilder : ReportBuilder<StandingOrder>
    {
        /// <summary>
        /// Creates new builder instance with prepared types for saving standing order reports.
        /// </summary>
        /// <param name="report">A target report.</param>
        /// <param name="type">The type of the report.</param>
        /// <param name="format">The format in which to save generated file.</param>
        public StandingOrderReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            // Only the two standing-order report types and the labels report are accepted. Any
            // other type throws, and this check runs after the base constructor has already run.
            if (type != ReportTypeEnum.POC_STANDING_ORDER_REPORT_1 && type != ReportTypeEnum.POC_STANDING_ORDER_REPORT_2 && type != ReportTypeEnum.POC_STANDING_ORDER_LABELS_REPORT)
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Based on the type of the report, configures model and data source of the report.
        /// </summary>
        /// <param name="items">The source to be included.</param>
        public override void ConfigureForGeneric(IList<StandingOrder> items, IUnitOfWork context)
        {
            // The list is fully built here, so the data source holds a fixed snapshot rather than
            // a lazy query.
            var converted = items.Select(i => new StandingOrderViewModel(i)).ToList();

            AddDataSource(converted);
        }

        /// <summary>
        /// Filters each portion of data returned from repository.
        /// </summary>
        /// <param name="items">Generic items of report data.</param>
        /// <returns><paramref name="items"/> if no filters are present or subset of <paramref name="items"/> if filters are present.</returns>
        public override IEnumerable<StandingOrder> FilterReportDataGeneric(IEnumerable<StandingOrder> items)
        {
            // No filter is applied: every item from the repository is passed through unchanged.
            return items;
        }
    }
}
