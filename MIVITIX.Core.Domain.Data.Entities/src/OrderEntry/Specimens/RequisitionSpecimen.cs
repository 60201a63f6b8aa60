/*
 * Joins a requisition to a specimen type with an amount and an automatic flag, in the same shape
 * as the order link; Requisition.Specimens holds these rows and starts as an empty list.
 */
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens
{
    public class RequisitionSpecimen : LISEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisitions.Requisition Requisition { get; set; }

        public int SpecimenTypeId { get; set; }
        public virtual SpecimenType SpecimenType { get; set; }

        public int Ammount { get; set; }

        public bool Automatic { get; set; }
    }
}
