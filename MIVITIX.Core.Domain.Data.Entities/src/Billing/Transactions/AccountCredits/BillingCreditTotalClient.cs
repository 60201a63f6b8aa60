/*
 * Stores a decimal Amount for one client and one BillingCreditType; nothing here limits a client
 * to one row per credit type.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits
{
	public class BillingCreditTotalClient : LISEntity
	{
		public virtual Client Client { get; set; }
		public int ClientId { get; set; }

		public BillingCreditType CreditType { get; set; }

		public decimal Amount { get; set; }
	}
}
