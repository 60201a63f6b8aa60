using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist
{
    /// <summary>
    /// Contains phlebotomist report Item information
    /// </summary>
    public class PhlebotomistItemViewModel
    {
        /// <summary>
        /// Patient Information 
        /// </summary>
        public PatientInfoViewModel Patient { get; set; }

        /// <summary>
        /// Requisition Information 
        /// </summary>
        public RequisitionViewModel Requisition { get; set; }

        /// <summary>
        ///  The Display of the requested tests in row
        /// </summary>
        public string RootTestsDisplay { get; set; }

        /// <summary>
        /// Order number for sorting
        /// </summary>
        public int Sort { get; set; }
    }
}
