/*
 * Groups one payment's details and transaction type with the insurance invoices it is applied to,
 * each of which carries its own charges.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsuranceEditabledDTO : LISDTO
    {
        public PaymentInfoDTO PaymentInfo { get; set; }

        public BillingTransactionType TransactionType { get; set; }

        public IEnumerable<PaymentInsuranceDTO> Invoices { get; set; }
    }
}
