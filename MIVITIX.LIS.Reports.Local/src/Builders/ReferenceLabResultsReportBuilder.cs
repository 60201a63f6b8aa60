using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using System.Collections.Generic;
namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <seealso cref="MIVITIX.LIS.Reports.Core.ReportBuilder{MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order}" />
    public class ReferenceLabResultsReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceLabResultsReportBuilder"/> class.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        public ReferenceLabResultsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, ReportTypeEnum.ReferenceLabResults, format)
        {
        }

        /// <summary>
        /// Configures for generic.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="context">The context.</param>
        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Orders are passed to the helper as given; this builder applies no filter of its own
            // before building the data source, and the report type is always ReferenceLabResults
            // whatever the caller passes as type.
            var helper = new ReferenceLabReportHelper(items, context);
            var report = AddDataSource(helper.Results);
        }
    }
}
