/*
 * Gathers client, patient, order and physician view models, billing, test and AOE collections, and
 * free-text fields into one order result object. It holds no logic of its own.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Order
{
    public class OrderResultDTO
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }
        public string OtherClientName { get; set; }
        public string OtherClientAddress { get; set; }
        public string Diagnoses { get; set; }
        /// <summary>
        /// These collections have no initializer, so bills, tests and AOEs stay null until they are
        /// assigned.
        /// </summary>
        public IEnumerable<BillingInfoViewModel> bills { get; set; }
        public IEnumerable<OrderTestDTO> tests { get; set; }
        public string OrderEntryAlert { get; set; }
        public string RequisitionComments { get; set; }
        public SignedViewModel Signed { get; set; }
        public IEnumerable<AOEViewModel> AOEs { get; set; }
        public PhysicianDTO Physician { get; set; }
    }
}
