/*
 * Maps a BillableEntity to the catalogue item it bills, keyed by its BillableType discriminator.
 * ItemId and Item cast self to the subclass paired with each BillableType and read its key or its
 * navigation property, and Name builds on Item by reading a Name property through reflection.
 * BillableType must agree with the runtime subclass, or the direct cast throws
 * InvalidCastException; an unlisted type throws ArgumentOutOfRangeException.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class BillableEntityExtension
    {
        public static string Name(this BillableEntity self)
        {
            var item = self.Item();
            // Works by reflection over the item's runtime type: a missing Name property gives null
            // through the null-conditional, while a Name that is not a string makes the cast
            // throw. The item itself must not be null.
            return (string)item.GetType().GetProperty("Name")?.GetValue(item);
        }
        public static int ItemId(this BillableEntity self)
        {
            switch (self.BillableType)
            {
                case BillableType.Test:
                    return ((BillableM2MOrderTest) self).TestId;
                case BillableType.Procedure:
                    return ((BillableM2MOrderProcedure) self).ProcedureId;
                case BillableType.AdditionalFee:
                    return ((BillableM2MOrderAdditionaFee) self).AditionalFeeId;
                case BillableType.TravelFee:
                    // TravelFeeId here and SensitivityOrganismId below are nullable, so .Value
                    // throws InvalidOperationException when either is unset.
                    return ((BillableM2MOrderTravelFee) self).TravelFeeId.Value;
                case BillableType.Organism:
                    return ((BillableM2MOrderOrganism) self).OrganismId;
                case BillableType.SensitivityOrganism:
                    return ((BillableM2MOrderSensitivity) self).SensitivityOrganismId.Value;
                case BillableType.BillingRule:
                    return ((BillableBillingRule) self).TestBillingRuleId;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        public static BillableItem Item(this BillableEntity self)
        {
            // Uses the same dispatch as ItemId but returns the navigation object instead of its
            // key.
            switch (self.BillableType)
            {
                case BillableType.Test:
                    return ((BillableM2MOrderTest) self).Test;
                case BillableType.Procedure:
                    return ((BillableM2MOrderProcedure) self).Procedure;
                case BillableType.AdditionalFee:
                    return ((BillableM2MOrderAdditionaFee) self).AditionalFee;
                case BillableType.TravelFee:
                    return ((BillableM2MOrderTravelFee) self).TravelFee;
                case BillableType.Organism:
                    return ((BillableM2MOrderOrganism) self).Organism;
                case BillableType.SensitivityOrganism:
                    return ((BillableM2MOrderSensitivity) self).SensitivityOrganism;
                case BillableType.BillingRule:
                    return ((BillableBillingRule) self).TestBillingRule;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
