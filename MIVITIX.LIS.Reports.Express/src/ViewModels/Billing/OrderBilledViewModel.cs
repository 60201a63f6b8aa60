/*
 * Gathers client, patient, order, responsible-party contact and billing details for one order with
 * its billed items; invoice and past-due models use it as their order entry.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class OrderBilledViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }
        public ResponsiblePartyContactViewModel Garantor { get; set; }
        public BillingInfoViewModel BillingInfo { get; set; }
        public IEnumerable<BilledItemViewModel> BilledItems { get; set; }
    }
}
