/*
 * Holds a list of Employee entities and an optional date range; either date may be null.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;

namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class PhlebotomyReportConfig
    {
        public IList<Employee> Employees { get; set; }

        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
