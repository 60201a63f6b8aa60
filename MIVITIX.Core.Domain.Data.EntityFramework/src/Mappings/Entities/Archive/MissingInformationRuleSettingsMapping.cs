/*
 * Maps the rule settings entity with the Entity Framework fluent API. The constructor registers
 * each flag property and the Type column. It then links each setting, optionally, to one bill type
 * and one payer.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class MissingInformationRuleSettingsMapping : LISEntityMap<MissingInformationRuleSettings>
	{
		public MissingInformationRuleSettingsMapping()
		{
			// A bare Property call adds no constraint, so each column keeps the type and
			// nullability that convention gives its property.
			Property(m => m.PatientBirthdateRequired);
			Property(m => m.PatientGenderRequired);
			Property(m => m.PatientEmployerRequired);
			Property(m => m.PatientPhoneRequired);
			Property(m => m.InsuranceNameRequired);
			Property(m => m.InsuredAddressRequired);
			Property(m => m.InsuranceIdRequired);
			Property(m => m.InsuranceGroupRequired);
			Property(m => m.InsuredGenderRequired);
			Property(m => m.InsuredRelationshipRequired);
			Property(m => m.InsurancePlanRequired);
			Property(m => m.PriceRequired);
			Property(m => m.MissingDiagnosesRequired);
			Property(m => m.AttorneyRequired);
			Property(m => m.AttorneyAddressRequired);
			Property(m => m.DateOfInjuryRequired);
			Property(m => m.PhysicianRequired);
			Property(m => m.PhysicianAddressRequired);
			Property(m => m.ProviderRequired);
			Property(m => m.NpiRequired);
			Property(m => m.UpinRequired);
			Property(m => m.OrderdateRequired);
			Property(m => m.CollectiondateRequired);
			Property(m => m.PbRulesNotMatchedRequired);
			Property(m => m.CptCodesNotFoundRequired);
			Property(m => m.Type);
			// These are optional many-to-one links with no collection on the other side.
			// BillTypeId and PayerId may therefore be null, and a setting may lack either one.
			HasOptional(m => m.BillType).WithMany().HasForeignKey(m => m.BillTypeId);
			HasOptional(m => m.Payer).WithMany().HasForeignKey(m => m.PayerId);
		}
	}
}
