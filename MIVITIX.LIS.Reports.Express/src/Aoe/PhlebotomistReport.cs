/*
 * Builds the rows for a phlebotomist report. The constructor expands the configured employees into
 * their client assignments and loads the open, active requisitions for those clients within an
 * optional collection-date range. It then makes one row per employee-client pair, holding that
 * client's requisitions, patient details and the short names of non-cancelled root tests.
 * GetPhlebotomists returns those prebuilt rows.
 */
namespace Aoe;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist;

internal class PhlebotomistReport
{
	private IEnumerable<PhlebotomistViewModel> phlebotomists;

	public PhlebotomistReport(PhlebotomyReportConfig config, IUnitOfWork unitOfWork)
	{
		// Reuses the list if the configured employees already are one; otherwise copies them once
		// so the sequence is enumerated only once.
		var employees = config.Employees as List<Employee> ?? config.Employees.ToList();

		var employeeClients = employees.SelectMany(t => t.Clients).ToList();

		// Distinct is used only to filter the query; a client assigned to two employees still
		// yields two rows below.
		var clientIds = employeeClients.Select(t => t.ClientId).Distinct();

		// A null start or end date leaves that side of the range open; both bounds are inclusive.
		var requisitions = unitOfWork.GetRepository<Requisition>().GetActives().Where(t => clientIds.Contains(t.PatientClientId) && t.Status == MIVITIX.Core.Shared.Enums.RequisitionStatus.Open).Where(t => (!config.StarDate.HasValue || t.CollectionDate >= config.StarDate) && true).Where(t => (!config.EndDate.HasValue || t.CollectionDate <= config.EndDate) && true).ToList();

		this.phlebotomists = employeeClients.Select(c => new PhlebotomistViewModel
		{
			Employee = new EmployeeViewModel
			{
				Id = c.EmployeeId,
				Code = c.Employee.Code,
				Name = c.Employee.GetFullName(),
			},

			Client = MIVITIX.LIS.Reports.Express.DataExpress.ClientInfoManager.Get(c.Client),

			Items = requisitions

				.Where(t => t.PatientClientId == c.ClientId)

				.Select(r => new PhlebotomistItemViewModel
				{
					Requisition = new RequisitionViewModel
					{
						Code = r.CodeValue,

						CollectionDate = r.CollectionDate,

						RequisitionComments = r.RequisitionComments,
					},

					Patient = MIVITIX.LIS.Reports.Express.DataExpress.PatientInfoManager.Get(r.Patient),

					RootTestsDisplay = string.Join(
						","
						,
						r.Tests
							.Where(t => t.Level == 0)
							.Where(t => !t.Cancelled)
							.Select(t => t.Test.ShortName)
							.ToArray()),
				})

				.ToList(),

			Sort = c.Sort,

			TotalRequisitions = requisitions.Where(t=>t.PatientClientId == c.ClientId).Count(),
		})
		.ToList();
	}

	public IList GetPhlebotomists()
	{
		// The cast succeeds because the constructor stores a List; assigning the field any
		// sequence that is not an IList would make it throw.
		return (IList)this.phlebotomists;
	}
}
