/*
 * Bundles client, patient and billing details with their billed items into one report model that
 * holds data only.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class BilledViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public BillingInfoViewModel Billing { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns it.
        /// </summary>
        public IEnumerable<BilledItemViewModel> BilledItems { get; set; }
    }
}
