/*
 * Describes a billing rule with one optional bill type, payer, client and patient, a From and To
 * range, flags for result categories, and lists of tests and billing codes. Its validation rejects
 * a From that is larger than To.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules
{
	public class BBillingRule : LISEntity, IValidatableObject
	{
		[MaxLength(100)]
		public string Name { get; set; }

		public BillingType BillTo { get; set; }

		public int? BillTypeId { get; set; }
		public virtual BillingBillType BillType { get; set; }

		public int? PayerId { get; set; }
		public virtual BillingPayer Payer { get; set; }

		public int? ClientId { get; set; }
		public virtual Client Client { get; set; }

		public int? PatientId { get; set; }
		public virtual Patient Patient { get; set; }

		public BillingRuleType Type { get; set; }

		/// <summary>
		/// Either bound may be null, and then the range check is skipped.
		/// </summary>
		public int? From { get; set; }
		public int? To { get; set; }

		public bool BillOnly { get; set; }
		public bool Microbiology { get; set; }
		public bool Normal { get; set; }
		public bool NormalRatio { get; set; }
		public bool Pathology { get; set; }
		public bool Toxicology { get; set; }
		public bool ToxicologyRatio { get; set; }

		public RemainingType RemainingType { get; set; }

		public bool AllTests { get; set; }

		public virtual ICollection<Test> Tests { get; set; }
		public virtual ICollection<M2MBillingRuleCptCode> CptCodes { get; set; }

		/// <summary>
		/// Yields one error on From when both bounds are set and From is larger. From 5 with To 3
		/// fails, From 3 with To 3 passes, and From 5 with To null passes. When run through
		/// Validator, this method runs only after the attribute checks succeed.
		/// </summary>
		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			if (From.HasValue && To.HasValue && From.Value > To.Value)
			{
				yield return new ValidationResult("From must be smaller than To", new[] { "From" });
			}
		}
	}
}
