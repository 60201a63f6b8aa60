/*
 * Configures the Destination entity so that its Code, ShortName, DestinationName and Type are all
 * required, which makes a save fail if any of them is missing.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using global::System.Data.Entity.ModelConfiguration;

    internal class DestinationMap : LISEntityMap<Destination>
    {
        public DestinationMap()
        {
            this.Property(t => t.Code).IsRequired();
            this.Property(t => t.ShortName).IsRequired();
            this.Property(t => t.DestinationName).IsRequired();
            this.Property(t => t.Type).IsRequired();
        }
    }
}
