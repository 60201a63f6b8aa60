/*
 * Registers an AutoMapper map that copies same-named members from the billing rule audit DTO into
 * its grid row.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.BillingRules;

namespace App.Billing;

class BillingRuleAuditGridProfile : Profile
{
	public BillingRuleAuditGridProfile()
	{
		CreateMap<BillingRuleAuditDTO, BillingRuleAuditGrid>();
	}
}
