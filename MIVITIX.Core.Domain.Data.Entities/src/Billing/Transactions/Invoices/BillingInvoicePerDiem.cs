/*
 * Describes a per diem invoice for one client. It holds an amount, a code, dates, invoice and
 * sending statuses, per-patient data lines and per diem payments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
	public class BillingInvoicePerDiem : LISEntity
	{
		/// <summary>
		/// Both collections start empty, so lines and payments can be added to a new invoice
		/// without null checks.
		/// </summary>
		public BillingInvoicePerDiem()
		{
			this.BillingInvoicePerDiemData = new List<BillingInvoicePerDiemData>();
			this.Payments = new List<BillingPaymentPerDiem>();
		}
		public decimal Amount { get; set; }

		public string Code { get; set; }

		public DateTime Date { get; set; }

		/// <summary>
		/// Both bounds are nullable and never compared here, so the period may be open at either
		/// end.
		/// </summary>
		public DateTime? StartDate { get; set; }

		public DateTime? EndDate { get; set; }

		public BillingInvoiceStatus Status { get; set; }

		public BillingSendingStatus SendingStatus { get; set; }

		public int ClientId { get; set; }
		public virtual Client Client { get; set; }

		public virtual ICollection<BillingInvoicePerDiemData> BillingInvoicePerDiemData { get; set; }
		public virtual ICollection<BillingPaymentPerDiem> Payments { get; set; }

		[MaxLength(10)]
		public string SecretCode { get; set; }
	}
}
