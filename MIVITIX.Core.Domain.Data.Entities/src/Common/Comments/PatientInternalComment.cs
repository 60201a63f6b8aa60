/*
 * Attaches an internal comment, with every LISInternalComments field, to exactly one Patient
 * through the required PatientId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class PatientInternalComment : LISInternalComments
    {
        public int PatientId { get; set; }

        public virtual Patient Patient { get; set; }
    }
}
