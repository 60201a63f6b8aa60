/*
 * Builds per-employee phlebotomy totals: the constructor counts delivered requisitions per client
 * in one grouped query, then groups the employees' client links by employee and attaches each
 * client's count. The result is built once in the constructor and returned by GetTotalsAsList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist;

namespace Aoe
{
    internal class PhlebotomistTotalReport
    {
        private IEnumerable<PhlebotomistTotalViewModel> _phlebotomistViewModel;

        public PhlebotomistTotalReport(PhlebotomyReportConfig phlebotomyReportConfig, IUnitOfWork unitOfWork)
        {
            // An existing List<Employee> is reused as is, and any other sequence is materialized
            // once.
            var employee = (phlebotomyReportConfig.Employees as List<Employee>) ??
                           phlebotomyReportConfig.Employees.ToList();
            var clientOfEmployee = employee.SelectMany(s => s.Clients).ToList();
            // A client linked to several employees appears once in the filter.
            var clientIds = clientOfEmployee.Select(s => s.ClientId).Distinct();
            // Each date bound applies only when set, and both bounds are inclusive, so a null
            // EndDate leaves the range open from StarDate onward.
            var requisitionCountData = unitOfWork.GetRepository<Requisition>().GetActives()
                .Where(w => clientIds.Contains(w.PatientClientId))
                .Where(w => (int) w.Status == (int) Requisition.Statuses.Delivered)
                .Where(w => phlebotomyReportConfig.StarDate.HasValue ? w.CollectionDate >= phlebotomyReportConfig.StarDate : true)
                .Where(w => phlebotomyReportConfig.EndDate.HasValue ? w.CollectionDate <= phlebotomyReportConfig.EndDate : true)
                .GroupBy(g => g.PatientClientId)
                .Select(s => new
                {
                    ClientId = s.Key,
                    Total=s.Count()
                }).ToList();


            // Each employee yields one row, with one item per client link, keeping the link's
            // Sort.
            _phlebotomistViewModel = clientOfEmployee
                .GroupBy(g => g.Employee)
                .Select(s => new PhlebotomistTotalViewModel()
                {
                    EmployeeName = s.Key.GetFullName(),
                    EmployeeCode = s.Key.Code,
                    Items = s.Select(cd =>
                    {
                        // A client with no delivered requisitions in range has no group, so this
                        // is null and its total becomes 0.
                        var requisitionCount = requisitionCountData.Where(c => c.ClientId == cd.ClientId)
                            .FirstOrDefault();

                        return new PhlebotomistTotalItemViewModel()
                        {
                            ClientName = cd.Client.Name,
                            TotalRequisition = requisitionCount != null ? requisitionCount.Total : 0,
                            Sort = cd.Sort
                        };
                    })
                }).ToList();
        }

        /// <summary>
        /// The field holds the List built by ToList, so this cast returns that list.
        /// </summary>
        public IList GetTotalsAsList() => _phlebotomistViewModel as IList;
    }
}
