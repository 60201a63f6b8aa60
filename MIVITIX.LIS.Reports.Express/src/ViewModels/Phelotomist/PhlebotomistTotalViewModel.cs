/*
 * Holds phlebotomist report totals: an employee's name and code plus a list of per-client rows,
 * each with a sort position and a requisition count.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist
{
    /// <summary>
    /// Container to display the totals per phlebotomist report
    /// </summary>
    public class PhlebotomistTotalViewModel
    {
        public string EmployeeName { get; set; }

        public string EmployeeCode { get; set; }

        /// <summary>
        /// Per-client rows for this employee.
        /// </summary>
        public IEnumerable<PhlebotomistTotalItemViewModel> Items { get; set; }
    }

    public class PhlebotomistTotalItemViewModel
    {
        public string ClientName { get; set; }
        public int Sort { get; set; }
        public int TotalRequisition { get; set; }
    }
}
