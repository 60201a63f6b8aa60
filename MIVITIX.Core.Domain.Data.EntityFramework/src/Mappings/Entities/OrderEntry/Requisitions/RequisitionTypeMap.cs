  /*
   * Maps RequisitionType and requires Name to be non-null; Requisition refers to it through an
   * optional RequisitionTypeId.
   */
  using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

  namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Requisitions
  {
      internal class RequisitionTypeMap : LISEntityMap<RequisitionType>
      {
          public RequisitionTypeMap()
          {
              Property(u => u.Name).IsRequired();
          }
      }
  }
