using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist
{
    /// <summary>
    /// Container to display the header and the results for the phlebotomist daily report
    /// </summary>
    public class PhlebotomistViewModel
    {
        /// <summary>
        /// Employee, Reporting user
        /// </summary>
        public EmployeeViewModel Employee { get; set; }

        /// <summary>
        /// Client Information 
        /// </summary>
        public ClientInfoViewModel Client { get; set; }

        /// <summary>
        /// The daily list of phlebotomist Items
        /// </summary>
        public IEnumerable<PhlebotomistItemViewModel> Items { get; set; }

        /// <summary>
        /// Order number for sorting
        /// </summary>
        public int Sort { get; internal set; }


        /// <summary>
        /// The total of Requisitions in report
        /// </summary>
        public int TotalRequisitions { get; internal set; }
    }
}
