/*
 * Holds a signature as raw bytes with a user name and a flag, and reaches the order and
 * requisition links that use it, so one image can back several signings.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages
{
    public class SignatureImages : LISEntity
    {
        public byte[] ImageSignature { get; set; }
        public string UserName { get; set; }

        public virtual ICollection<M2MOrderSignatureImages> M2MOrderSignatureImages { get; set; }
        public virtual ICollection<RequisitionSignatureImage> Requisitions { get; set; }

        public bool IsUserLis { get; set; }
    }
}
