/*
 * Joins one order to one medication as its own row and carries a Confirm flag for that pairing
 * alone.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Medications
{
    public class M2MMedicationOrder : LISEntity
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
        public int MedicationId { get; set; }
        public virtual Medication Medication { get; set; }
        public bool Confirm { get; set; }
    }
}
