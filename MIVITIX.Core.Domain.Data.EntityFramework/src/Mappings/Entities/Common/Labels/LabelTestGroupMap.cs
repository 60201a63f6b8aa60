/*
 * Maps label test groups. Code and Name are required, and each group may point to one label
 * format, one specimen type and one instrument, and it holds a set of tests.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Labels
{
    // ReSharper disable once UnusedType.Global
    internal class LabelTestGroupMap :
   LISEntityMap<LabelTestGroup>
    {
        public LabelTestGroupMap() : base()
        {

            // Properties
            this.Property(t => t.Code).IsRequired();
            this.Property(t => t.Name).IsRequired();

            // Relationships
            this.HasOptional(t => t.LabelFormat)
                .WithMany()
                .HasForeignKey(t => t.LabelFormatId);

            // These optional links call WithMany() with no inverse, so label formats, specimen
            // types and instruments carry no collection of groups.
            this.HasOptional(t => t.SpecimenType)
                .WithMany()
                .HasForeignKey(t => t.SpecimenTypeId);

            this.HasOptional(t => t.Instrument)
                .WithMany()
                .HasForeignKey(t => t.InstrumentId);

            // Tests has no inverse navigation, so this one-sided many-to-many gets a join table
            // with default naming.
            this.HasMany(t => t.Tests)
                .WithMany();
        }
    }
}
