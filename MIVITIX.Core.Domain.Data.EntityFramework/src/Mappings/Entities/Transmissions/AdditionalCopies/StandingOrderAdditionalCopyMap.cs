/*
 * Maps StandingOrderAdditionalCopy so each copy needs a standing order through StandingOrderId,
 * and the standing order reaches its copies through AdditionalCopies.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.AdditionalCopies
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

    internal class StandingOrderAdditionalCopyMap : LISEntityMap<StandingOrderAdditionalCopy>
    {
        public StandingOrderAdditionalCopyMap()
        {
            HasRequired(t => t.StandingOrder).WithMany(t => t.AdditionalCopies).HasForeignKey(t => t.StandingOrderId);
        }
    }
}
