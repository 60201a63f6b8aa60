/*
 * Links a stored signature image to an order together with the signing time; both ids are
 * nullable, but the time is not.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages
{
    public class M2MOrderSignatureImages : LISEntity
    {
        public int? SignatureImageId { get; set; }
        public virtual SignatureImages SignatureImage { get; set; }

        public int? OrderId { get; set; }
        public virtual Order Order { get; set; }

        public DateTime SignedDateTime { get; set; }
    }
}
