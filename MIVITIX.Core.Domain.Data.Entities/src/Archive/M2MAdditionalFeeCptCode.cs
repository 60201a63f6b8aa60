/*
 * A join row linking an AditionalFee to a CptCode. The constructor sets Quantity to 1, so a new
 * link counts one unit unless it is changed.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MAdditionalFeeCptCode : LISEntity
    {
        public M2MAdditionalFeeCptCode()
        {
            this.Quantity = 1;
        }

        public int AditionalFeeId { get; set; }
        public virtual AditionalFee AditionalFee { get; set; }
        public int CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }
        public int Quantity { get; set; }
    }
}
