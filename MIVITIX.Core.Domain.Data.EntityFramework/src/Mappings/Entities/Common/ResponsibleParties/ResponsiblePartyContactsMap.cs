/*
 * Maps the patient–contact link as an entity with a required Order and required keys to both a
 * contact and a patient.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.ResponsibleParties
{
    // ReSharper disable once UnusedType.Global
    internal class ResponsiblePartyContactsMap :
   LISEntityMap<ResponsiblePartyContacts>
    {
        public ResponsiblePartyContactsMap() : base()
        {
            this.Property(t => t.Order).IsRequired();
            // The contact side has no inverse collection, while a patient reaches these rows
            // through Contacts.
            this.HasRequired(t => t.Contact).WithMany().HasForeignKey(t => t.ContactId);
            this.HasRequired(t => t.Patient).WithMany(t => t.Contacts).HasForeignKey(t => t.PatientId);
        }



    }
}
