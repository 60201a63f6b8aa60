using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;
namespace MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab
{
    /// <summary>
    /// View model containing a reference lab test information
    /// </summary>
    public class ReferenceLabTestViewModel : RequisitionTestBaseViewModel
    {
        /// <summary>
        /// Adds physician, billing and question details to the base requisition test; Questions may
        /// be null, so consumers should treat null as empty.
        /// </summary>
        public ReferenceLabTestViewModel()
        {
                
        }

        /// <summary>
        /// Ordering physician name
        /// </summary>
        public string OrderingPhysicianName { get; set; }
        /// <summary>
        /// Test billing
        /// </summary>
        public string TestBillTo { get; set; }
        /// <summary>
        /// Test questions and answers
        /// </summary>
        public IEnumerable<QuestionAnswerViewModel> Questions { get; set; }
        /// <summary>
        /// Order identifier
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// Reference lab identifier
        /// </summary>
        public int RefLabId { get; set; }
        /// <summary>
        /// Reference lab test code
        /// </summary>
        public string ReferenceLabOrderTestCode { get; set; } // Reference Lab Test Code
    }
}
