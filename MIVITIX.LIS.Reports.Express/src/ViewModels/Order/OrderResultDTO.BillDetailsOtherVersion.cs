/*
 * Holds one order's report row as OrderReportBuilder fills it per order: info view models, tests,
 * bills, text fields, signature and AOE data.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Order
{
    public class OrderResultDTO
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }
        public IList<OrderTestInfoViewModel> tests { get; set; }
        public IList<Bill> bills { get; set; }
        public IList<BillDetail> billDetails { get; set; }
        public string OrderEntryAlert { get; set; }
        /// <summary>
        /// Codes of all diagnoses linked to the order, joined by a separator; an empty string when
        /// there are none.
        /// </summary>
        public string Diagnoses { get; set; }
        public string RequisitionComments { get; set; }
        public PhysicianInfoViewModel Physician { get; set; }
        public string OtherClientName { get; set; }
        public string OtherClientAddress { get; set; }
        public SignedViewModel Signed { get; set; }
        public AOEsDTO AOEs { get; set; }
    }
}
