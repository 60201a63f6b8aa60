/*
 * The result-side counterpart of the order link: it ties a TestReferenceLab to a CptCode held as
 * ResultCptCode. Both keys are required, and the constructor sets Quantity to 1.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MTestRefLabResultCptCode : LISEntity
    {
        public M2MTestRefLabResultCptCode()
        {
            this.Quantity = 1;
        }
        public int TestReferenceLabId { get; set; }
        public virtual TestReferenceLab TestReferenceLab { get; set; }
        public int ResultCptCodeId { get; set; }
        public virtual CptCode ResultCptCode { get; set; }
        public int Quantity { get; set; }
    }
}
