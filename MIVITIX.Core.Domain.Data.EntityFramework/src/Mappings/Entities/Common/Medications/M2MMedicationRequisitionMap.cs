/*
 * Registers the medication-requisition entity with the base mapping; it adds no configuration
 * beyond the base class and conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Medications
{
    // ReSharper disable once UnusedType.Global
    internal class M2MMedicationRequisitionMap :
   LISEntityMap<M2MMedicationRequisition>
    {
        public M2MMedicationRequisitionMap() : base()
        {
        }
    }
}
