/*
 * Holds one invoice's header values and status with the billed orders and transactions it covers,
 * and runs no logic.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class InvoiceViewModel
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Comment { get; set; }
        public decimal Balance { get; set; }
        public string SecretCode { get; set; }
        public string BilledDate { get; set; }
        /// <summary>
        /// Status holds the enum value while StatusFormatted is a separate string set by the
        /// caller; nothing keeps the two in step.
        /// </summary>
        public InvoiceBillingStatus Status { get; set; }
        public string StatusFormatted { get; set; }
        public int LetterLever { get; set; }
        public string InvoiceComment { get; set; }
        public IEnumerable<OrderBilledViewModel> Orders { get; set; }
        public IEnumerable<TransactionViewModel> Transactions { get; set; }
    }
}
