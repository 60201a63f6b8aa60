/*
 * Turns orders into microbiology report data. The filter keeps orders that have a released,
 * non-cancelled micro test with a final result. Configuration flattens the final-result organisms
 * of those tests into view rows and registers them as the report's data source.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
	public class MicrobiologySummaryReportBuilder : ReportBuilder<Order>
	{
		public MicrobiologySummaryReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
		: base(report, type, format)
		{
			// Only the seven microbiology report types are accepted; any other type throws after
			// the base constructor has already run.
			if (type != ReportTypeEnum.MicrobiologySummaryReport &&
				type != ReportTypeEnum.MicrobiologyStaindoMSReport && type != ReportTypeEnum.MicrobiologyCulturesReport &&
				type != ReportTypeEnum.MicrobiologySensitivityReport &&
				type != ReportTypeEnum.EcasMicrobiologyReport && type != ReportTypeEnum.EcasMicrobiologyResistanceReport && type != ReportTypeEnum.AidsAMicrobiologyReport)
				throw new InvalidOperationException();
		}

		public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
		{
			// Produces one row per organism rather than per test, so a test with three organisms
			// yields three rows. Released is not checked here.
			var viewResults = ApplyDomainRestrinctions(items.SelectMany(x => x.Tests).Where(x => !x.Cancelled && x.Test.Type == TestType.Micro && x.MicrobiologyFinalResult != null).SelectMany(x => x.MicrobiologyFinalResult.Organisms).AsEnumerable()).Select(x => new ViewOrderTest(x)).ToList();

			AddDataSource(viewResults);
		}

		public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
		{
			// A single qualifying test keeps the whole order.
			return items.Where(x => x.NotCancelledTests().Any(y => y.Test.Type == TestType.Micro && y.MicrobiologyFinalResult != null && y.Released));
		}
	}
}
