/*
 * Maps InstantTransmission entities to their own TransmissionInstants table through a Map
 * configuration whose body refers to the InstantMessage transmission type.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.Shared.Enums;
    using global::System.Data.Entity.ModelConfiguration;

    internal class InstantTransmissionMap : LISEntityMap<InstantTransmission>
    {
        public InstantTransmissionMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionType.InstantMessage);
            }).ToTable("TransmissionInstants");
        }
    }
}
