/*
 * A payment on hold recorded against one required BillType and one required invoice. It holds
 * check details, separate AdjustmentValue and PaymentValue amounts, a timestamp and the
 * BilledPaymentOnHold rows under it. The EntityName attribute supplies singular and plural display
 * names.
 */
using MIVITIX.Core.Shared.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    [EntityName(One = "Payment on Hold", Many = "Payments on Hold")]
    public class PaymentOnHold : LISEntity
    {
        public int BillTypeId { get; set; }
        public BillType BillType { get; set; }
        public int InvoiceId { get; set; }
        public virtual InvoiceBase Invoice { get; set; }
        [MaxLength(200)]
        public string CheckNumber { get; set; }
        public DateTime? CheckDateTime { get; set; }
        public decimal AdjustmentValue { get; set; }
        public decimal PaymentValue { get; set; }
        public DateTime DateTime { get; set; }
        public virtual ICollection<BilledPaymentOnHold> BilledPayments { get; set; }
    }
}
