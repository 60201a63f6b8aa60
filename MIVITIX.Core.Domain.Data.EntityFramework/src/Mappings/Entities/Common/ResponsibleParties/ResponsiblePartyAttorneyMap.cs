/*
 * Maps the patient–attorney link as its own entity with a required Order value, rather than as a
 * plain join table.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.ResponsibleParties
{
    // ReSharper disable once UnusedType.Global
    internal class ResponsiblePartyAttorneyMap :
   LISEntityMap<ResponsiblePartyAttorney>
    {
        public ResponsiblePartyAttorneyMap() : base()
        {
            this.Property(t => t.Order).IsRequired();
            // Both ends are required, so each row must reference an attorney and a patient; the
            // inverse collections are named ResponsibleParty on the attorney and Attorney on the
            // patient.
            this.HasRequired(t => t.Attorney).WithMany(t => t.ResponsibleParty).HasForeignKey(t => t.AttorneyId);
            this.HasRequired(t => t.Patient).WithMany(t => t.Attorney).HasForeignKey(t => t.PatientId);
        }



    }
}
