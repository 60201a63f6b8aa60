/*
 * Pairs one client with a sequence of balance entries; the model holds data only and does no
 * totalling itself.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class ConsolidateInvoiceViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public IEnumerable<BalanceViewModel> Item { get; set; }
    }
}
