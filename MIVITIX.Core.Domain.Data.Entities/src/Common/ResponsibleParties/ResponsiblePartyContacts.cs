/*
 * Links a contact to a patient as a responsible party, with a relationship text, an integer Type,
 * and a position that starts at 1 when the link is created.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties
{
    public class ResponsiblePartyContacts : LISEntity
    {
        public ResponsiblePartyContacts()
        {
            Order = 1;
        }

        [Required]
        public int ContactId { get; set; }
        public virtual Contact Contact { get; set; }

        public int PatientId { get; set; }
        public Patient Patient { get; set; }

        public int Order { get; set; }

        public string Relationship { get; set; }

        public int Type { get; set; }
    }
}
