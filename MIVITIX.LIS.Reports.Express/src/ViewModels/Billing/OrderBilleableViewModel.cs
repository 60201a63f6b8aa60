/*
 * Gathers client, patient, order, responsible-party contact and billing details for one order with
 * its billable items; its shape matches OrderBilledViewModel except that the list is named
 * BillableItems.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class OrderBilleableViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }
        public ResponsiblePartyContactViewModel Garantor { get; set; }
        public BillingInfoViewModel BillingInfo { get; set; }
        public IEnumerable<BilledItemViewModel> BillableItems { get; set; }
    }
}
