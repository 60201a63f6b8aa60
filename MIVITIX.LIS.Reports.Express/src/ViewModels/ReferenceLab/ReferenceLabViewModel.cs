using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;
namespace MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab
{
    /// <summary>
    /// View model for a reference lab requisition report
    /// </summary>
    public class ReferenceLabViewModel 
    {
        /// <summary>
        /// Root object the requisition report binds to; nested parts may be left null when data is
        /// missing, so report bindings should tolerate absent sections.
        /// </summary>
        public ReferenceLabViewModel()
        {

        }

        /// <summary>
        /// Client data
        /// </summary>
        public ClientInfoViewModel Client { get; set; }
        /// <summary>
        /// Patien data
        /// </summary>
        public PatientInfoViewModel Patient { get; set; }
        /// <summary>
        /// Order data
        /// </summary>
        public OrderInfoViewModel Order { get; set; }
        /// <summary>
        /// Laboratory data
        /// </summary>
        public LaboratoryInfoViewModel Laboratory { get; set; }
        /// <summary>
        /// Location data
        /// </summary>
        public LocationViewModel Location { get; set; }
        /// <summary>
        /// Responsible party contact
        /// </summary>
        public ResponsiblePartyContactViewModel ResponsiblePartyContact { get; set; }
        /// <summary>
        /// Diagnoses data
        /// </summary>
        public string Diagnoses { get; set; }
        /// <summary>
        /// Billing data
        /// </summary>
        public IEnumerable<BillingInfoViewModel> bills { get; set; }
        /// <summary>
        /// Tests
        /// </summary>
        public IEnumerable<ReferenceLabTestViewModel> tests { get; set; }
        /// <summary>
        /// Order entry alert
        /// </summary>
        public string OrderEntryAlert { get; set; }
        /// <summary>
        /// Requisition comments
        /// </summary>
        public string RequisitionComments { get; set; }
    }
}
