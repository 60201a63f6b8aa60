/*
 * Registers an AutoMapper map that copies same-named members from the billing rule audit DTO into
 * its details view model.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.BillingRules;

namespace App.Billing;

class BillingRuleAuditDetailsProfile : Profile
{
	public BillingRuleAuditDetailsProfile()
	{
		CreateMap<BillingRuleAuditDTO, BillingRuleAuditDetails>();
	}
}
