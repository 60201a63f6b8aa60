/*
 * Registers an AutoMapper map that copies same-named members from the panel billing rule audit DTO
 * into its details view model, matched by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.PanelBillingRules;

namespace App.Billing;

class PanelBillingRuleAuditDetailsProfile : Profile
{
	public PanelBillingRuleAuditDetailsProfile()
	{
		CreateMap<PanelBillingRuleAuditDTO, PanelBillingRuleAuditDetails>();
	}
}
