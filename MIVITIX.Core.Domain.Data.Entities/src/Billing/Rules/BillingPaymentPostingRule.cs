/*
 * Defines a named payment posting rule scoped by bill types and payers and matched on adjustment,
 * remark and group codes. It also carries three action flags and a set of cases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules
{
	public class BillingPaymentPostingRule : LISEntity
	{
		[Required]
		[MaxLength(100)]
		public string Name { get; set; }

		public bool AllBillTypes { get; set; }
		public bool AllPayers { get; set; }

		public DateTime? EffectiveDate { get; set; }

		public virtual ICollection<BillingBillType> BillTypes { get; set; }
		public virtual ICollection<BillingPayer> Payers { get; set; }
		public virtual ICollection<BillingAdjusmentCode> AdjustmentCodes { get; set; }
		public virtual ICollection<BillingRemarkCode> RemarkCodes { get; set; }

		public string Comments { get; set; }

		/// <summary>
		/// The action flags are separate booleans, so any mix of the three actions can be set on
		/// the same rule.
		/// </summary>
		public bool ActionTransactionOnHold { get; set; }
		public bool ActionAddToCase { get; set; }
		public bool ActionNotifyAssignedTo { get; set; }
		public ICollection<Case> Cases { get; set; }

		public virtual ICollection<BillingAdjustmentGroupCode> GroupCodes { get; set; }
	}
}
