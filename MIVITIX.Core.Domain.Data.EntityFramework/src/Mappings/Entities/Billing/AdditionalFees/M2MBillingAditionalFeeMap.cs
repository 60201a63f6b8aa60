/*
 * Declares mapping classes for four M2M additional-fee entity types; each constructor is empty, so
 * their tables, keys and relationships come from the LISEntityMap base, conventions and any
 * annotations on the entities.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.AdditionalFees
{
    class M2MBillingAdditionalFeeStandingOrderMap : LISEntityMap<M2MBillingAdditionalFeeStandingOrder>
    {
        public M2MBillingAdditionalFeeStandingOrderMap()
        {
        }
    }
    /// <summary>
    /// Like the standing-order map, adds nothing beyond the base mapping.
    /// </summary>
    class M2MBillingAditionalFeeCptCodeMap : LISEntityMap<M2MBillingAditionalFeeCptCode>
    {
        public M2MBillingAditionalFeeCptCodeMap()
        {
        }
    }
    class M2MBillingAditionalFeeOrderMap : LISEntityMap<M2MBillingAditionalFeeOrder>
    {
        public M2MBillingAditionalFeeOrderMap()
        {
        }
    }
    class M2MBillingAditionalFeeRequisitionMap : LISEntityMap<M2MBillingAditionalFeeRequisition>
    {
        public M2MBillingAditionalFeeRequisitionMap()
        {
        }
    }
}
