/*
 * Configures the Test entity, which many lab setup tables reference: four required fields,
 * optional lookups to worksheet, location, reference lab, department and LOINC code, required
 * child collections, several many-to-many sets, and two indexes.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests
{
    internal class TestMap : LISEntityMap<Test>
    {
        public TestMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();
            Property(t => t.ShortName).IsRequired();
            Property(t => t.Type).IsRequired();

            // Only the Worksheet link is two-way; the other optional lookups use WithMany() with
            // no argument, so the referenced entity has no collection of tests.
            HasOptional(t => t.Worksheet).WithMany(w => w.Tests)
                .HasForeignKey(t => t.WorksheetId);

            HasOptional(t => t.Location).WithMany().HasForeignKey(t => t.LocationId);

            // The reference lab is keyed by LaboratoryId rather than a ReferenceLabId property.
            HasOptional(t => t.ReferenceLab).WithMany().HasForeignKey(t => t.LaboratoryId);
            HasOptional(t => t.Department).WithMany().HasForeignKey(t => t.DepartmentId);

            HasOptional(t => t.LOINCCode).WithMany().HasForeignKey(t => t.LOINCCodeId);
            // Cascade delete is off for reflexive orders and Children, so deleting a test fails
            // while such rows still point at it, instead of removing them.
            HasMany(t => t.ChildReflexiveOrders)
                .WithRequired(r => r.ParentTest)
                .HasForeignKey(r => r.ParentTestId)
                .WillCascadeOnDelete(false);
            HasMany(t => t.Children)
                .WithRequired(m => m.Owner)
                .HasForeignKey(m => m.OwnerId)
                .WillCascadeOnDelete(false);

            // Unreportable results, delta checks and CPT codes each need a TestId, so none can
            // exist without its test.
            HasMany(t => t.UnreportableResults)
                .WithRequired(u => u.Test)
                .HasForeignKey(u => u.TestId);

            HasMany(t => t.DeltaChecks)
                .WithRequired(d => d.Test)
                .HasForeignKey(d => d.TestId);

            HasMany(t => t.CptCodes)
                .WithRequired(x => x.Test)
                .HasForeignKey(x => x.TestId);

            // Each many-to-many set below gets its own join table, named by convention as no Map
            // call is made.
            HasMany(t => t.CultureQuantities).WithMany(c => c.Tests);
            HasMany(t => t.OrganismGroups).WithMany(g => g.Tests);
            HasMany(t => t.AntibioticGroups).WithMany(g => g.Tests);

            //Many-to-Many
            HasMany(t => t.CancellationRules)
                .WithMany(c => c.Tests);

            HasMany(t => t.PathologyPrefixes)
                .WithMany(g => g.Tests);
            //Indexes
            HasIndex(x => x.ResultType);
            // Code must be unique across tests, so saving a second test with an existing code
            // fails; the ResultType index allows duplicates.
            HasIndex(b => b.Code).IsUnique();
        }
    }
}
