/*
 * Maps medication many-to-many links to tests, to confirmatory tests, and to other medications.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Medications
{
    // ReSharper disable once UnusedType.Global
    internal class MedicationMap :
   LISEntityMap<Medication>
    {
        public MedicationMap() : base()
        {

            // Relationships
            this.HasMany(t => t.Tests)
              .WithMany(m => m.Medications);
            // A separate relationship from Tests above, so a test can be linked in the plain role,
            // the confirmatory role, or both.
            this.HasMany(t => t.ConfirmatoryTests)
             .WithMany(m => m.ConfirmatoryMedications);
            // A self-referencing many-to-many: one join table relates medications to medications,
            // with ChildrenMedications and ParentMedications as its two sides.
            this.HasMany(t => t.ChildrenMedications)
              .WithMany(m => m.ParentMedications);
        }
    }
}
