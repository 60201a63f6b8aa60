using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Autovalidations
{
    /// <summary>
    /// Stores AutovalidationRuleToxicology in the AutovalidationRuleToxicology table, with a
    /// one-way many-to-many link to clinical ranges held in a generated join table.
    /// </summary>
    class AutovalidationRuleToxicologyMap : LISEntityMap<AutovalidationRuleToxicology>
    {
        public AutovalidationRuleToxicologyMap()
        {
            this.ToTable("AutovalidationRuleToxicology");
            this.HasMany(x => x.ClinicalRanges).WithMany();
        }
    }
}
