using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist
{
    /// <summary>
    /// Contains phlebotomist test
    /// </summary>
    public class PhlebotomistTestViewModel
    {
        /// <summary>
        /// Test details
        /// </summary>
        public TestBaseViewModel Test { get; set; }
        /// <summary>
        /// Requisition identifier
        /// </summary>
        public int RequisitionId { get; set; }
    }
}
