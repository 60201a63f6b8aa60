/*
 * Links an attorney to a patient as a responsible party, with a relationship text and a position
 * in that patient's list.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties
{
    public class ResponsiblePartyAttorney : LISEntity
    {
        /// <summary>
        /// A new link starts at Order 1 unless the caller sets another value.
        /// </summary>
        public ResponsiblePartyAttorney()
        {
            Order = 1;
        }

        public int AttorneyId { get; set; }
        public virtual Attorney Attorney { get; set; }

        public int PatientId { get; set; }
        public Patient Patient { get; set; }

        public int Order { get; set; }

        public string Relationship { get; set; }
    }
}
