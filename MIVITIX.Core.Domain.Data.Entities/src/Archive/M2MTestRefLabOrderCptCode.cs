/*
 * Links a TestReferenceLab to a CptCode held as OrderCptCode. Unlike the result-side link, both
 * keys are nullable here, so a row may lack either end. The constructor sets Quantity to 1.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MTestRefLabOrderCptCode : LISEntity
    {
        public M2MTestRefLabOrderCptCode()
        {
            this.Quantity = 1;
        }
        public int? TestReferenceLabId { get; set; }
        public virtual TestReferenceLab TestReferenceLab { get; set; }
        public int? OrderCptCodeId { get; set; }
        public virtual CptCode OrderCptCode { get; set; }
        public int Quantity { get; set; }
    }
}
