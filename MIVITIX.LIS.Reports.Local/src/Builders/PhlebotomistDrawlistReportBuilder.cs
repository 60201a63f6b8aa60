/*
 * Turns requisitions into drawlist rows, one per top-level test that is not cancelled, each
 * carrying collector, patient, client and test details. The rows are then handed to the inherited
 * ReportBuilder as the report's data. The constructor fixes the report type to Phlebotomist,
 * whatever type the caller passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Local.Builders;

namespace MIVITIX.LIS.Reports.Local.Builders
{
	public class PhlebotomistDrawlistReportBuilder : ReportBuilder<Requisition>
	{
		/// <summary>
		/// Shown as the collector name when the requisition has neither a linked collector nor a
		/// non-empty external collector name.
		/// </summary>
		private const string PhlebotomistNotAssigned = "[Not assigned]";

		/// <summary>
		/// The type argument is ignored; this builder always reports as Phlebotomist.
		/// </summary>
		public PhlebotomistDrawlistReportBuilder(
			IReportProxy report,
			ReportTypeEnum type = ReportTypeEnum.Unknown,
			ReportFormat format = ReportFormat.OnScreen)
			: base(report, ReportTypeEnum.Phlebotomist, format)
		{
		}

		/// <summary>
		/// The collector name falls back in order: the linked collector's full name, then
		/// ExternalCollectedBy, then the placeholder. PhlebotomistId becomes 0 when CollectedById
		/// is null. Dates use dd-MMM-yyyy, and a missing birth date gives an empty string.
		/// </summary>
		public override void ConfigureForGeneric(IList<Requisition> items, IUnitOfWork context)
		{
			// Rows are per top-level, not-cancelled test, so a requisition with three such tests
			// gives three rows and one with none gives no row.
			var mapped = items.SelectMany(
				i => i.NotCancelledTests().Where(test => test.Level == 0),
				(r, rt) =>
					new PhlebotomistDrawlistViewModel
					{
						PhlebotomistId = r.CollectedById ?? 0,
						PhlebotomistName = (r.CollectedBy != null)
							? r.CollectedBy.GetFullName()
							: (string.IsNullOrEmpty(r.ExternalCollectedBy) ? PhlebotomistNotAssigned : r.ExternalCollectedBy),
						CollectionDate = r.CollectionDate.ToString("dd-MMM-yyyy"),
						RequisitionCode = r.CodeValue,
						PatientName = r.Patient.LastName + ", " + r.Patient.FirstName,
						PatientAddress = r.PatientAddress,
						PatientCityStateZipCode = AddressHelper.GetFormattedAddress(string.Empty, r.PatientCity, r.PatientState, r.PatientZipCode, r.PatientZipCodeExtra),
						PatientCode = r.PatientCode(),
						PatientPhone = r.PatientPhone().MaskedPhoneOrFax(),
						PatientMobile = r.Patient.Mobile,
						Physician = r.PatientPrimaryPhysicianName(),
						ClientCode = r.PatientClient.Code,
						ClientName = r.PatientClient.Name,
						OrderId = r.Id,
						TestId = rt.TestId,
						TestName = rt.Test.ShortName,
						TestCode = rt.Test.Code,
						TestOrder = rt.Test.Sort,
						Alert = r.OrderEntryAlert,
						Comment = r.RequisitionComments,
						PatientGender = r.PatientGender,
						PatientBirthDate = r.Patient.BirthDate == null ? string.Empty : r.Patient.BirthDate.Value.ToString("dd-MMM-yyyy"),
					}).ToList();

			// ToList above runs the projection once, so the base builder gets a finished list
			// rather than a deferred query.
			AddDataSource(mapped);
		}
	}
}
