/*
 * Link of the same shape as the order one but to a requisition: one signature image, one
 * requisition and the signing time, with both ids nullable.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages
{
    public class RequisitionSignatureImage : LISEntity
    {
        public int? SignatureImageId { get; set; }
        public virtual SignatureImages SignatureImage { get; set; }

        public int? RequisitionId { get; set; }
        public virtual Requisitions.Requisition Requisition { get; set; }

        public DateTime SignedDateTime { get; set; }
    }
}
