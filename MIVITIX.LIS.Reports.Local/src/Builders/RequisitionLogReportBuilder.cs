/*
 * Builds the requisition log report. The constructor accepts only the requisition report type.
 * ConfigureForGeneric maps the domain-restricted requisitions into flat RequisitionReport rows and
 * gives each row a display string of its visible root tests. It then registers the rows as the
 * data source, together with the start and end dates taken from the owner parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
	public class RequisitionLogReportBuilder : ReportBuilder<Requisition>
	{
		private const string StartDateKey = "StartDate";

		private const string EndDateKey = "EndDate";

		public RequisitionLogReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
			: base(report, type, format)
		{
			// Any other report type fails at construction.
			if (type != ReportTypeEnum.Requisition) throw new InvalidOperationException();
		}

		public override void ConfigureForGeneric(IList<Requisition> items, IUnitOfWork context)
		{
			// CancellationReason is filled only for cancelled requisitions that have at least one
			// reason, using the first reason; otherwise it is empty.
			var mapped = ApplyDomainRestrinctions(items)
							  .Select(
								  item => new RequisitionReport
										  {
											  Id = item.Id,
											  ClientCode = item.ClientCode(),
											  ClientName = item.ClientName(),
											  ClientAddress = item.ClientAddress(),
											  CollectionDate = item.CollectionDate,
											  OrderDate = item.OrderDate,
											  CodeValue = item.CodeValue,
											  PatientFullName = item.PatientFullName(),
											  PatientCode = item.PatientCode(),
											  PatientDOB = item.PatientDOB(),
											  PatientRoomAndBed = item.PatientRoomAndBed(),
											  UnitName = item.UnitName(),
											  Tests = item.Tests.ToList(),
											  ReportComment = item.ReportComment,
											  Status = item.Status,
											  StatusValue = item.Status.ToString().ToUpper(),
											  CancellationReason = (item.Status == RequisitionStatus.Cancelled && item.CancellationReasons != null && item.CancellationReasons.Any()) ? item.CancellationReasons.First().Name : string.Empty
										  })
							  .ToList();

			foreach (var mapper in mapped)
			{
				var internalMapper = mapper;

				// Only tests that are top level (Level 0), not cancelled, and whose test passes
				// the domain restrictions are shown.
				var testIds = ApplyDomainRestrinctions(internalMapper.Tests.Select(f => f.Test)).Select(f => f.Id);

				var tests = internalMapper.Tests
										  .Where(item => item.Level == 0)
										  .Where(item => !item.Cancelled)
										  .Where(f => testIds.Contains(f.TestId));

				// Each short name is followed by a space, so tests CBC and BMP give "CBC BMP ",
				// and no matching tests give an empty string.
				internalMapper.RootTestsDisplay = tests.Aggregate(
					string.Empty,
					(current, item) => (current + item.Test.ShortName + " "));

				// The test list is dropped once the display string is built, so the report rows do
				// not carry it.
				mapper.Tests = null;
			}

			AddDataSource(mapped);

			AddParameter("StartDate", GetStartDate());
			AddParameter("EndDate", GetEndDate());
		}

		private string GetStartDate()
		{
			var date = (DateTime?)GetOwnerParameter("StartDate");
			// A missing date becomes an empty string; otherwise the date is formatted as
			// year-month-day.
			return date.HasValue ? date.Value.ToString("yyyy-MM-dd") : string.Empty;
		}

		private string GetEndDate()
		{
			var date = (DateTime?)GetOwnerParameter("EndDate");
			return date.HasValue ? date.Value.ToString("yyyy-MM-dd") : string.Empty;
		}

		public override IEnumerable<Requisition> FilterReportDataGeneric(IEnumerable<Requisition> items)
		{
			// Items pass through unfiltered.
			return items;
		}
	}
}
