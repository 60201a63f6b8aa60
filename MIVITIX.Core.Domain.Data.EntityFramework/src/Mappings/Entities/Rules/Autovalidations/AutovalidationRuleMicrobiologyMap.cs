using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Autovalidations
{

    /// <summary>
    /// Stores AutovalidationRuleMicrobiology in the AutovalidationRuleMicrobiology table and gives
    /// it one-way many-to-many links to clinical ranges, organisms and culture quantities, each
    /// held in a join table that Entity Framework creates.
    /// </summary>
    class AutovalidationRuleMicrobiologyMap : LISEntityMap<AutovalidationRuleMicrobiology>
    {
        public AutovalidationRuleMicrobiologyMap()
        {
            this.ToTable("AutovalidationRuleMicrobiology");
            this.HasMany(x => x.ClinicalRanges).WithMany();
            this.HasMany(x => x.Organisms).WithMany();
            this.HasMany(x => x.CultureQuantities).WithMany();
        }

    }
}
