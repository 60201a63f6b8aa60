/*
 * Maps the explicit link entity that ties one BlankRequisitionSetting to one Test and carries a
 * required Order value. The plain Tests many-to-many set cannot hold such a value.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.BlankRequisitions
{
    internal class M2MBlankRequisitionSettingTestMap : LISEntityMap<M2MBlankRequisitionSettingTest>
    {
        public M2MBlankRequisitionSettingTestMap()
            : base()
        {
            Property(p => p.Order).IsRequired();
            HasRequired(t => t.BlankRequisitionSetting)
                .WithMany(t => t.M2MBlankRequisitionSettingTests)
                .HasForeignKey(t => t.BlankRequisitionSettingId);
            HasRequired(t => t.Test)
                .WithMany()
                .HasForeignKey(t => t.TestId);
        }
    }
}
