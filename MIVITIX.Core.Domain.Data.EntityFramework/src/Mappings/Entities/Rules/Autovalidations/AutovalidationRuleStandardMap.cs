using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Autovalidations
{
    /// <summary>
    /// Stores AutovalidationRuleStandard in the AutovalidationRuleStandard table, with a one-way
    /// many-to-many link to clinical ranges held in a generated join table.
    /// </summary>
    class AutovalidationRuleStandardMap : LISEntityMap<AutovalidationRuleStandard>
    {
        public AutovalidationRuleStandardMap()
        {
            this.ToTable("AutovalidationRuleStandard");
            this.HasMany(x => x.ClinicalRanges).WithMany();          
        }
    }
}
