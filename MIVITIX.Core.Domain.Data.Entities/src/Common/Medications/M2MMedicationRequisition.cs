/*
 * Joins one requisition to one medication as its own row and carries a Confirm flag for that
 * pairing alone, in the same way as the order link.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Medications
{
    public class M2MMedicationRequisition : LISEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int MedicationId { get; set; }
        public virtual Medication Medication { get; set; }
        public bool Confirm { get; set; }
    }
}
