/*
 * Maps a link row between an order and a billing travel fee onto order audit data through
 * AuditM2MEntityMap overrides. OrderId keys an OrderAuditEntry tagged with the Order log type. The
 * constructor registers the TravelFee navigation and the row's BillingUnits, and GetValue renders
 * the fee as "Code - Name" under the label "Travel Fees".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.TravelFees
{
    public class M2MTravelFeeOrderAuditMap : AuditM2MEntityMap<M2MBillingTravelFeeOrder, OrderAuditEntry>
    {
        public M2MTravelFeeOrderAuditMap()
        {
            // Uses the same "Code - Name" layout as GetValue, so a fee reads alike on either path.
            IncludeForeignProperty(x => x.TravelFee,
                tf => $"{tf.Code} - {tf.Name}");

            Include(x => x.BillingUnits);
        }

        protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new OrderAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.Order,
                OrderId = mainForeignKey
            };
        }

        protected override System.Func<M2MBillingTravelFeeOrder, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.OrderId;
        }

        protected override string GetPropertyName() => "Travel Fees";

        /// <summary>
        /// Falls back to a lookup by TravelFeeId when the navigation is not loaded.
        /// </summary>
        protected override string GetValue(DbContext context, M2MBillingTravelFeeOrder entity)
        {
            var travelFee = entity.TravelFee ?? context.Set<BillingTravelFee>().FirstOrDefault(x => x.Id == entity.TravelFeeId);
            return $"{travelFee.Code} - {travelFee.Name}";
        }
    }
}
