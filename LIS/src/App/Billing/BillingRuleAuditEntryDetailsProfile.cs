/*
 * Registers an AutoMapper map that copies same-named members from a billing rule audit entry DTO
 * into its details view model.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.BillingRules;

namespace App.Billing;

class BillingRuleAuditEntryDetailsProfile : Profile
{
	public BillingRuleAuditEntryDetailsProfile()
	{
		CreateMap<BillingRuleAuditEntryDTO, BillingRuleAuditEntryDetails>();
	}
}
