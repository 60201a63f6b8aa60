/*
 * Builds a laboratory-results report for a set of order ids, limited to their organism-group
 * tests. ConfigureForGeneric publishes display settings as report parameters and loads the
 * matching order tests. From those tests it derives the distinct orders and their physician
 * groups. LaboratoryResultBuilder3 and LaboratoryResultBuilder2 turn these into sorted rows, which
 * are bound as a named data source. GetReport and GetReportFaxVersion then pick the layout that
 * shows those rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.Utils;
using MIVITIX.LIS.Reports.Express.DataExpress;
using OrderEntity = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
	public class PathologyResultByTestBuilder : ReportBuilderExpress<int>
	{
		public PathologyResultByTestBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
		{
			// Only the AntibioticsDetail report type is accepted, so any other type fails at
			// construction, before configuration can run.
			if (type != ReportTypeEnum.AntibioticsDetail)
			{
				throw new InvalidOperationException();
			}
			unitOfWork = context;
		}

		protected override void ConfigureForGeneric(IList<int> items)
		{
			var resultIds = items;
			// Each parameter is named by a looked-up string and takes the setting stored under
			// that same key, so the layout reads its options from the current settings.
			AddParameter(StringLookup.Get(37100), Settings.GetValue(StringLookup.Get(37100)));
			var showTestName = AddParameter(StringLookup.Get(37199), Settings.GetValue(StringLookup.Get(37199)));
			var showOrgName = AddParameter(StringLookup.Get(36599), Settings.GetValue(StringLookup.Get(36599)));
			var showComment = AddParameter(StringLookup.Get(37536), Settings.GetValue(StringLookup.Get(37536)));
			var showAntibiotics = AddParameter(StringLookup.Get(53146), Settings.GetValue(StringLookup.Get(53146)));

			// The items are compared with order Ids, not test Ids; flattening leaves one entry per
			// organism-group test rather than one per order.
			var orders = context.GetRepository<OrderEntity>().GetAll(false)
				.Where(i => resultIds.Contains(i.Id))
				.SelectMany(order => order.Tests)
				.Where(t => t.Test.Type == TestType.OrganismGroup)
				.ToList();

			// Group by order
			var groupedOrders = orders
				.GroupBy(i => i.Order)
				.Select(i => i.Key);

			// groupedOrders holds each order once, however many organism-group tests it has, and
			// an order with none of them is left out entirely.
			var physicianOrders = ReportHelpers.BuildPhysicianGroups(groupedOrders);
			var laboratoryRegions = new LaboratoryResultBuilder3(orders, context, Settings, physicianOrders);

			var resultBuilder = new LaboratoryResultBuilder2();
			resultBuilder.WithPhysicianOrders(context, groupedOrders, physicianOrders);
			resultBuilder.WithLaboratoryRegions(laboratoryRegions);
			var sortedResults = resultBuilder.GetSortedResults();

			AddDataSource(StringLookup.Get(38588), sortedResults);
		}

		protected override XtraReport GetReport()
		{
			// Any default type other than LaboratoryResults falls through to the
			// LaboratoryResults2 layout.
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
			// The fax layout is the same whatever the configured default type is.
			return new LaboratoryResultsFax();
		}
	}
}
