/*
 * Gathers everything one requisition report shows into a single object: client, patient and
 * requisition blocks, free-text fields, billing rows, tests, physician, signature and AOE entries.
 * It only holds data, and whoever builds it sets each property.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Requisitions
{
    public class RequistionResultViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public RequisitionInfoViewModel Requisition { get; set; }


        public string OtherClientName { get; set; }


        public string OtherClientAddress { get; set; }

        public string Diagnoses { get; set; }
        /// <summary>
        /// These collections have no initializer, so they are null until assigned.
        /// </summary>
        public IEnumerable<BillingInfoViewModel> bills { get; set; }
        public IEnumerable<RequisitionTestViewModel> tests { get; set; }
        public string OrderEntryAlert { get; set; }

        public string RequisitionComments { get; set; }

        public PhysicianDTO Physician { get; set; }

        public SignedViewModel Signed { get; set; }

        public IEnumerable<AOEViewModel> AOEs { get; set; }
    }
}
