/*
 * Stores a decimal Amount for one patient and one BillingCreditType; nothing here limits a patient
 * to one row per credit type.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits
{
	public class BillingCreditTotalPatient : LISEntity
	{
		public virtual Patient Patient { get; set; }
		public int PatientId { get; set; }

		public BillingCreditType CreditType { get; set; }

		public decimal Amount { get; set; }
	}
}
