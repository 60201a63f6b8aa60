/*
 * Maps ReflexMicrobiologyMatch to a required Organism and an optional CultureQuantity by foreign
 * key, and a null CultureQuantityId means no quantity is linked. The match's tie to its rule is
 * configured from the rule side in ReflexRuleMap.
 */
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Reflexives
{
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

    internal class ReflexMicrobiologyMatchMap : LISEntityMap<ReflexMicrobiologyMatch>
    {
        public ReflexMicrobiologyMatchMap()
            : base()
        {
            HasRequired(r => r.Organism)
                .WithMany()
                .HasForeignKey(r => r.OrganismId);
            HasOptional(r => r.CultureQuantity)
                .WithMany()
                .HasForeignKey(r => r.CultureQuantityId);
        }
    }
}
