/*
 * Ties an eligibility log to exactly one order through a non-nullable OrderId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility
{
	public class OrderEligibilityLog : EligibilityLog
	{
		public int OrderId { get; set; }
		public virtual Order Order { get; set; }
	}
}
