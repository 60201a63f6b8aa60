/*
 * A join row that attaches an AditionalFee to an Order and carries the IncludedInInvoice and
 * BillingLevel values that IBillMarked requires. The constructor starts BillingLevel at
 * BillChargeStatus.Patient, and IncludedInInvoice stays false until something sets it. Both keys
 * are non-nullable, so each row needs both an order and a fee.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MOrderAdditionalFees : LISEntity, IBillMarked
    {
        public M2MOrderAdditionalFees()
        {
            this.BillingLevel = BillChargeStatus.Patient;
        }
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
        public int AditionalFeeId { get; set; }
        public virtual AditionalFee AditionalFee { get; set; }
        public bool IncludedInInvoice { get; set; }
        public BillChargeStatus BillingLevel { get; set; }
    }
}
