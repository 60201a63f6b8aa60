/*
 * Links one organism to one billing code and stores a Quantity on the link itself, not on either
 * side.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes
{
	public class M2MBillingCptCodeOrganism : LISEntity
	{
		public int OrganismId { get; set; }
		public virtual Organism Organism { get; set; }

		public int BillingCptCodeId { get; set; }
		public virtual BillingCptCode CptCode { get; set; }

		public int Quantity { get; set; }
	}
}
