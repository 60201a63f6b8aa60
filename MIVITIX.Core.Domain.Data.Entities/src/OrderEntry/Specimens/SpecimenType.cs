/*
 * Lookup of specimen types with caps on code and name, unbounded description and comment texts,
 * and back-references to the requisition, order and reference-lab links that use each type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens
{
    public class SpecimenType : LISEntity, ICoded
    {
        [MaxLength(25)]
        public string Code { get; set; }

        [MaxLength(100)]
        public string Name { get; set; }

        public string Description { get; set; }

        public string Comments { get; set; }

        public virtual ICollection<RequisitionSpecimen> Requisitions { get; set; }
        public virtual ICollection<Order_Specimen> Orders { get; set; }
        public virtual ICollection<M2MTestRefLabSpecimenType> TestReferenceLabs { get; set; }

        /// <summary>
        /// Returns Name as it is, so an unnamed type yields null and any list or log output shows
        /// only the name, never the code.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
