/*
 * Ties an eligibility log to exactly one requisition through a non-nullable RequisitionId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility
{
	public class RequisitionEligibilityLog : EligibilityLog
	{
		public int RequisitionId { get; set; }
		public virtual Requisition Requisition { get; set; }
	}
}
