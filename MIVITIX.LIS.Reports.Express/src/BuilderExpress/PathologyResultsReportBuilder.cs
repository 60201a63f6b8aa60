/*
 * Builds a laboratory-results report from narrative result comment rows, giving one row per
 * organism-group order test they reference. ConfigureForGeneric collects the rows' ResultIds and
 * loads the matching order tests. It pairs each test with its comment row into an
 * OpenResultViewModel and binds the list as the report's data source. GetReport and
 * GetReportFaxVersion choose the layout as PathologyResultByTestBuilder does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.Utils;
using OrderEntity = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.DataExpress;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
	public class PathologyResultsReportBuilder : ReportBuilderExpress<NarrativeResultCommentViewModel>
	{
		public PathologyResultsReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
		{
		}

		protected override void ConfigureForGeneric(IList<NarrativeResultCommentViewModel> tests)
		{
			var results = new List<OpenResultViewModel>();
			var testResultIds = tests.Select(t => t.ResultId).ToList();
			
			// ToList runs the query before Join, so the pairing happens in memory. A ResultId with
			// no organism-group test gives no row, and a ResultId that appears in two input rows
			// gives two rows for the same test.
			var m2dResults = context.GetRepository<M2MOrderTest>().GetAll(false)
				.Where(t => t.Test.Type == TestType.OrganismGroup && testResultIds.Contains(t.Id))
				.ToList()
				.Join(tests, r => r.Id, t => t.ResultId, (result, test) =>
					new OpenResultViewModel(result, test)).ToList();

			results.AddRange(m2dResults);
			// Unlike in PathologyResultByTestBuilder, the data source is added here without a
			// name.
			AddDataSource(results);
		}

		protected override XtraReport GetReport()
		{
			if (Settings.GetLaboratoryResultDefaultType() == ReportTypeEnum.LaboratoryResults)
			{
				return new LaboratoryResults();
			}
            else
			    return new LaboratoryResults2();
		}

		protected override XtraReport GetReportFaxVersion()
		{
			var result = Settings.GetLaboratoryResultDefaultType();
			return new LaboratoryResultsFax();
		}
	}
}
