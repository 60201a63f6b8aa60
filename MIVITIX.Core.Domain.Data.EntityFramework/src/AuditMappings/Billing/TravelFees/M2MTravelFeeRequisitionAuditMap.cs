/*
 * Maps a link row between a requisition and a billing travel fee onto requisition audit data
 * through AuditM2MEntityMap overrides. RequisitionId keys a RequisitionAuditEntry tagged with the
 * Requisition log type. The constructor registers the TravelFee navigation and the row's
 * BillingUnits, and GetValue renders the fee as "Code - Name" under the label "Travel Fees".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.TravelFees
{
    public class M2MTravelFeeRequisitionAuditMap : AuditM2MEntityMap<M2MBillingTravelFeeRequisition, RequisitionAuditEntry>
    {
        public M2MTravelFeeRequisitionAuditMap()
        {
            IncludeForeignProperty(x => x.TravelFee,
                tf => $"{tf.Code} - {tf.Name}");

            Include(x => x.BillingUnits);
        }

        protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new RequisitionAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.Requisition,
                RequisitionId = mainForeignKey
            };
        }

        protected override System.Func<M2MBillingTravelFeeRequisition, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.RequisitionId;
        }

        protected override string GetPropertyName() => "Travel Fees";

        /// <summary>
        /// Falls back to a lookup by TravelFeeId when the navigation is not loaded.
        /// </summary>
        protected override string GetValue(DbContext context, M2MBillingTravelFeeRequisition entity)
        {
            // Produces the same text as the formatter given in the constructor, so a fee reads the
            // same on both paths.
            var travelFee = entity.TravelFee ?? context.Set<BillingTravelFee>().FirstOrDefault(x => x.Id == entity.TravelFeeId);
            return $"{travelFee.Code} - {travelFee.Name}";
        }
    }
}
