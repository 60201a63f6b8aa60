/*
 * Abstract base for the cash, check, credit card and third-party methods. One method can serve
 * many regular and per-diem payments, which point back through their PaymentMethodId.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public abstract class BillingPaymentMethod : LISEntity
    {
        public virtual ICollection<BillingPayment> Payments { get; set; }
        public virtual ICollection<BillingPaymentPerDiem> PaymentsPerDiem { get; set; }
    }
}
