/*
 * Holds one patient's line on a per diem invoice: a Price, a Units count and the per diem charges
 * behind it. It has non-nullable keys to both the patient and the invoice, and its charges
 * collection starts empty.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
	public class BillingInvoicePerDiemData : LISEntity
	{

		public BillingInvoicePerDiemData()
		{
			BillingPerDiemCharges = new List<BillingPerDiemCharge>();
		}
		public decimal Price { get; set; }

		public int Units { get; set; }

		public int PatientId { get; set; }
		public virtual Patient Patient { get; set; }

		public int BillingInvoicePerDiemId { get; set; }
		public virtual BillingInvoicePerDiem BillingInvoicePerDiem { get; set; }

		public virtual ICollection<BillingPerDiemCharge> BillingPerDiemCharges { get; set; }
			
	}
}
