  /*
   * Maps the patient–client link entity, making both PatientId and ClientId required so that
   * neither column accepts null.
   */
  using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

  namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Patients
  {
      internal class M2MPatientClientsMap : LISEntityMap<M2MPatientClients>
      {
          public M2MPatientClientsMap()
          {
              Property(t => t.PatientId).IsRequired();
              Property(t => t.ClientId).IsRequired();
          }
      }
  }
