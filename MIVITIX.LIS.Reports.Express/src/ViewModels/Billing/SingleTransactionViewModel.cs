/*
 * Pairs one bill with one transaction for a single-transaction report, and both stay null until
 * they are assigned.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class SingleTransactionViewModel
    {
        public SingleTransactionViewModel() { }

        public BillingInfoViewModel Bill { get; set; }
        public TransactionViewModel Transaction { get; set; }

    }
}
