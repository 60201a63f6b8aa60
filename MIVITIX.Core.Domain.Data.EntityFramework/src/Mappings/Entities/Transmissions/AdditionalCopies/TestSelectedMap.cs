/*
 * Maps TestSelected to the table TestSelecteds with a required TestId link to a test, and Test has
 * no collection back to these rows.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.AdditionalCopies
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

    internal class TestSelectedMap : LISEntityMap<TestSelected>
    {
        public TestSelectedMap()
        {
            ToTable("TestSelecteds");

            this.HasRequired(t => t.Test)
                .WithMany()
                .HasForeignKey(t => t.TestId);
        }
    }
}
