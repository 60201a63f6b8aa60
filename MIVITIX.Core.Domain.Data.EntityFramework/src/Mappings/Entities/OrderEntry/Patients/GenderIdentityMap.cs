  /*
   * Registers GenderIdentity with Entity Framework, adding nothing beyond what the LISEntityMap
   * base applies.
   */
  using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

  namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Patients
  {
      internal class GenderIdentityMap : LISEntityMap<GenderIdentity>
      {
          public GenderIdentityMap()
          {

          }
      }
  }
