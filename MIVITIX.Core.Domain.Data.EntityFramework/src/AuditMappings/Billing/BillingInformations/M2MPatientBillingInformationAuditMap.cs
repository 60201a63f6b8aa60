using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.BillingInformations
{
	/// <summary>
	/// Audits patient billing information as changes on the patient's history, under "Patient
	/// Billing Information", covering payer, insurance and insured-party fields.
	/// </summary>
	public class M2MPatientBillingInformationAuditMap : AuditM2MEntityMap<PatientBillingInformation, PatientAuditEntry>
	{
		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="M2MPatientBillingInformationAuditMap"/> class.
		/// </summary>
		public M2MPatientBillingInformationAuditMap()
		{
			// Bill type and payer appear as "Code - Name". State, city and country appear by name
			// and zip code by code, so the log shows readable values instead of IDs.
			IncludeForeignProperty(x => x.BillType, x => $"{x.Code} - {x.Name}");
			IncludeForeignProperty(x => x.Payer, x => $"{x.Code} - {x.Name}");
			Include(x => x.BillingOrder);
			Include(x => x.CopaymentAmount);
			Include(x => x.StarDate);
			Include(x => x.EndDate);
			Include(x => x.InsuranceId);
			Include(x => x.InsurancePlan);
			Include(x => x.InstanceGroupId);
			Include(x => x.AditionalOptions);
			Include(x => x.InsuredDifferentThanPatient);
			Include(x => x.InsuredLastName);
			Include(x => x.InsuredFirstName);
			Include(x => x.InsuredMiddleName);
			Include(x => x.InsuredBirthDate);
			Include(x => x.InsuredGender);
			Include(x => x.InsuredPhone);
			Include(x => x.InsuredRelationship);
			Include(x => x.InsuredAddress);
			Include(x => x.InsuredZipCodeExtra);
			IncludeForeignProperty(x => x.InsuredState, c => c.Name);
			IncludeForeignProperty(x => x.InsuredCity, c => c.Name);
			IncludeForeignProperty(x => x.InsuredCountry, c => c.Name);
			IncludeForeignProperty(x => x.InsuredZipCode, c => c.Code);
			// InsuredCity is included here as a plain value as well as through its foreign
			// property Name above, so it is registered twice.
			Include(x => x.InsuredCity);
		}

		#endregion

		/// <summary>
		/// Gets the audit entry.
		/// </summary>
		/// <param name="mainForeignKey">The main foreign key.</param>
		/// <returns></returns>
		protected override PatientAuditEntry GetAuditEntry(int mainForeignKey)
		{
			// Entries are keyed by PatientId, so each row's changes show up in the owning
			// patient's history.
			return new PatientAuditEntry
			{
				PatientId = mainForeignKey,
				LogType = LogType.Patient
			};
		}

		/// <summary>
		/// Gets the main foreign key selector.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		protected override Func<PatientBillingInformation, int> GetMainForeignKeySelector(DbContext context)
		{
			return x => x.PatientId;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns></returns>
		protected override string GetPropertyName() => "Patient Billing Information";

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		protected override string GetValue(DbContext context, PatientBillingInformation entity)
		{
			// Only the bill type identifies the row in the log. It falls back to a lookup by
			// BillTypeId when the navigation is not loaded.
			var billType = entity.BillType ?? context.Set<BillingBillType>().FirstOrDefault(x => x.Id == entity.BillTypeId);
			return $"{billType.Code} - {billType.Name}";
		}
	}
}
