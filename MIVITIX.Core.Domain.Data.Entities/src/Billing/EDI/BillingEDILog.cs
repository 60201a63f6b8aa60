/*
 * Records one file name with a claim count and the insurance invoices tied to it. ClaimQuantity is
 * stored separately and is not counted from Invoices.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.EDI
{
	public class BillingEDILog: LISEntity
	{
		public string FileName { get; set; }
		public int ClaimQuantity { get; set; }
		public virtual ICollection<BillingInvoiceInsurance> Invoices { get; set; }
	}
}
