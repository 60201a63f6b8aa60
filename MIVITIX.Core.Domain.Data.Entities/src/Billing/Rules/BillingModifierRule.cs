/*
 * Defines a named modifier rule: who it bills to, which bill types, payers, clients and patients
 * it covers, and the modifiers it applies. It also holds one optional target among tests,
 * additional fees, procedures, travel fees, organisms and sensitivities, plus Combine collections
 * of the same six kinds. It can point to a BBillingRule and reaches billing codes through
 * M2MBillingModifierRuleCptCode links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules
{
	public class BillingModifierRule : LISEntity
	{
		[Required]
		[MaxLength(100)]
		public string Name { get; set; }

		/// <summary>
		/// The three BillTo flags are independent, so a rule may set none, one or all of them.
		/// </summary>
		public bool BillToInsurance { get; set; }
		public bool BillToClient { get; set; }
		public bool BillToPatient { get; set; }
		/// <summary>
		/// Each All flag sits beside a collection below. The entity does not check that the two
		/// agree, so a flag can be true while its collection also has entries.
		/// </summary>
		public bool AllBillTypes { get; set; }
		public bool AllPayers { get; set; }
		public bool AllClients { get; set; }
		public bool AllPatients { get; set; }

		public virtual ICollection<BillingBillType> BillTypes { get; set; }
		public virtual ICollection<BillingPayer> Payers { get; set; }
		public virtual ICollection<Client> Clients { get; set; }
		public virtual ICollection<Patient> Patients { get; set; }
		public virtual ICollection<BillingModifier> Modifiers { get; set; }

		public BillingCharge Charge { get; set; }

		/// <summary>
		/// All six target keys are nullable and unchecked here, so a rule may set several of them
		/// or none.
		/// </summary>
		public int? TestId { get; set; }
		public virtual Test Test { get; set; }

		public int? AdditionalFeeId { get; set; }
		public virtual BillingAditionalFee AdditionalFee { get; set; }

		public int? ProcedureId { get; set; }
		public virtual Procedure Procedure { get; set; }

		public int? TravelFeeId { get; set; }
		public virtual BillingTravelFee TravelFee { get; set; }

		public int? OrganismId { get; set; }
		public virtual Organism Organism { get; set; }

		public int? SensitivityId { get; set; }
		public virtual BillingSensitivity Sensitivity { get; set; }

		public int? BillingRuleId { get; set; }
		public virtual BillingRules.BBillingRule BillingRule { get; set; }

		public DateTime? EffectiveDate { get; set; }

		/// <summary>
		/// AmountDays is not nullable, so it defaults to zero when unset, while EffectiveDate may
		/// stay null.
		/// </summary>
		public int AmountDays { get; set; }

		public string Comments { get; set; }

		public bool AllCharges { get; set; }

		public virtual ICollection<Test> CombineTests { get; set; }
		public virtual ICollection<BillingAditionalFee> CombineAdditionalFees { get; set; }
		public virtual ICollection<Procedure> CombineProcedures { get; set; }
		public virtual ICollection<BillingTravelFee> CombineTravelFees { get; set; }
		public virtual ICollection<Organism> CombineOrganisms { get; set; }
		public virtual ICollection<BillingSensitivity> CombineSensitivities { get; set; }

		public virtual ICollection<M2MBillingModifierRuleCptCode> CptCodes { get; set; }
	}
}
