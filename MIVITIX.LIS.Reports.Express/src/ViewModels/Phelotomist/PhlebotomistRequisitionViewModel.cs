using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;
namespace MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist
{
    /// <summary>
    /// Contains phlebotomist report detail information
    /// </summary>
    public class PhlebotomistRequisitionViewModel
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
        /// Patient Information 
        /// </summary>
        public PatientInfoViewModel Patient { get; set; }
        /// <summary>
        /// Requisition Information 
        /// </summary>
        public RequisitionViewModel Requisition { get; set; }
        /// <summary>
        /// Requisition Results
        /// </summary>
        public IEnumerable<PhlebotomistTestViewModel> Tests { get; set; }
    }
}
