/*
 * Captures the insured person, the patient, the payer, the provider and a date of service for one
 * eligibility check, along with a processing Status. Subclasses add the order or requisition the
 * check belongs to. Gender values here are free strings, not the Gender enum.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility
{
	public class EligibilityLog : LISEntity
	{
		public string InsuredLastName { get; set; }
		public string InsuredFirstName { get; set; }
		public string InsuredInsuranceId { get; set; }
		public string InsuredGender { get; set; }
		public DateTime? InsuredDateOfBirth { get; set; }

		public string PatientRelationship { get; set; }
		public string PatientFirstName { get; set; }
		public string PatientLastName { get; set; }
		public DateTime? PatientDateOfBirth { get; set; }
		public string PatientGender { get; set; }

		public string PayerId { get; set; }
		public DateTime DateOfService { get; set; }

		public string ProviderNpi { get; set; }
		public string ProviderTaxId { get; set; }

		public EligibilityProcessingStatus Status { get; set; }
	}
}
