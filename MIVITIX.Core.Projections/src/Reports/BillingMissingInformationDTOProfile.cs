/*
 * Flattens an order-to-billing link row into a missing-information report DTO. The insured's
 * address, gender, location ids, insurance, plan and relationship are read from the linked Billing
 * record. Any DTO members not listed here are filled by AutoMapper's name matching.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

namespace MIVITIX.Core.Projections.Reports;

internal class BillingMissingInformationDTOProfile : Profile
{
	public BillingMissingInformationDTOProfile()
	{
		CreateMap<M2MOrderBillingInformation, BillingMissingInformationDTO>()
			.ForMember(x => x.Id, x => x.MapFrom(c => c.BillingId))
			.ForMember(x => x.InsuredAddress, x => x.MapFrom(c => c.Billing.InsuredAddress))
			.ForMember(x => x.InsuredGender, x => x.MapFrom(c => c.Billing.InsuredGender))
			.ForMember(x => x.InsuredStateId, x => x.MapFrom(c => c.Billing.InsuredStateId))
			.ForMember(x => x.InsuredCityId, x => x.MapFrom(c => c.Billing.InsuredCityId))
			.ForMember(x => x.InsuredZipCodeId, x => x.MapFrom(c => c.Billing.InsuredZipCodeId))
			.ForMember(x => x.InsuredZipCodeExtra, x => x.MapFrom(c => c.Billing.InsuredZipCodeExtra))
			.ForMember(x => x.InsuranceId, x => x.MapFrom(c => c.Billing.InsuranceId))
			.ForMember(x => x.InstanceGroupId, x => x.MapFrom(c => c.Billing.InstanceGroupId))
			.ForMember(x => x.InsurancePlan, x => x.MapFrom(c => c.Billing.InsurancePlan))
			.ForMember(x => x.InsuredRelationship, x => x.MapFrom(c => c.Billing.InsuredRelationship))
		;
	}
}
