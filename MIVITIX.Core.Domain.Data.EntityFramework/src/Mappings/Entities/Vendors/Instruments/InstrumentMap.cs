/*
 * Configures Instrument with a required Code and Name and optional links to a department and a
 * location, each of which lists the instruments that refer to it.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.Instruments
{
    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
    using global::System.Data.Entity.ModelConfiguration;

    internal class InstrumentMap : LISEntityMap<Instrument>
    {
        public InstrumentMap()
        {
            this.Property(i => i.Code).IsRequired();

            this.Property(i => i.Name).IsRequired();

            // Name must be unique across instruments, so saving a second instrument with an
            // existing name fails at the database.
            this.HasIndex(x => x.Name).IsUnique();

            this.HasOptional(i => i.Department)
                       .WithMany(d => d.Instruments)
                       .HasForeignKey(i => i.DepartmentId);

            this.HasOptional(i => i.Location)
                .WithMany(l => l.Instruments)
                .HasForeignKey(i => i.LocationId);
        }
    }
}
