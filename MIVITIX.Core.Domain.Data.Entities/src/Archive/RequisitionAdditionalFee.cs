/*
 * The requisition counterpart of M2MOrderAdditionalFees: it ties an AditionalFee to a Requisition
 * with IBillMarked fields. The constructor starts BillingLevel at BillChargeStatus.Patient, and
 * IncludedInInvoice starts false.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RequisitionAdditionalFee : LISEntity, IBillMarked
    {
        public RequisitionAdditionalFee()
        {
            this.BillingLevel = BillChargeStatus.Patient;
        }
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int AditionalFeeId { get; set; }
        public virtual AditionalFee AditionalFee { get; set; }
        public bool IncludedInInvoice { get; set; }
        public BillChargeStatus BillingLevel { get; set; }
    }
}
