/*
 * Defines a named price rule with an effective date, a charge, bill-to flags, and scope
 * collections for bill types, payers, clients and patients. It holds one optional target among
 * tests, additional fees, procedures, travel fees, organisms and sensitivities. Billing codes
 * attach through M2MBillingPriceRuleCptCode links, each with its own quantity and two optional
 * integers. The rule shares the BillableItem base with BillingCptCode and with both rule-to-code
 * link types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Archive;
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
	public class BillingPriceRule : BillableItem
	{
		[Required]
		[MaxLength(100)]
		public string Name { get; set; }

		public bool BillToInsurance { get; set; }
		public bool BillToClient { get; set; }
		public bool BillToPatient { get; set; }

		/// <summary>
		/// EffectiveDate is nullable, so a rule can exist without one, and this class never
		/// compares it to any other date.
		/// </summary>
		public DateTime? EffectiveDate { get; set; }

		public BillingCharge Charge { get; set; }

		public bool AllBillTypes { get; set; }
		public bool AllPayers { get; set; }
		public bool AllClients { get; set; }
		public bool AllPatients { get; set; }

		public string Comments { get; set; }

		/// <summary>
		/// As on BillingModifierRule, each target key is nullable and none is required here, so
		/// several can be set together.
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

		public virtual ICollection<BillingBillType> BillTypes { get; set; }
		public virtual ICollection<BillingPayer> Payers { get; set; }
		public virtual ICollection<Client> Clients { get; set; }
		public virtual ICollection<Patient> Patients { get; set; }

		public virtual ICollection<M2MBillingPriceRuleCptCode> CptCodes { get; set; }
	}
}
