using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Autovalidations
{
    /// <summary>
    /// Maps M2MFindingMicrobiologyAutovalidationRule rows. Each needs a Finding through FindingId
    /// and may name a CultureQuantity through CultureQuantityId, and neither end keeps a collection
    /// back.
    /// </summary>
    class M2MFindingMicrobiologyAutovalidationRuleMap : LISEntityMap<M2MFindingMicrobiologyAutovalidationRule>
    {
        public M2MFindingMicrobiologyAutovalidationRuleMap()
        {
            this.HasRequired(t => t.Finding).WithMany().HasForeignKey(t => t.FindingId);
            // Optional, so a null CultureQuantityId leaves the row without a culture quantity.
            this.HasOptional(r => r.CultureQuantity).WithMany().HasForeignKey(r => r.CultureQuantityId);
        }
    }
}
