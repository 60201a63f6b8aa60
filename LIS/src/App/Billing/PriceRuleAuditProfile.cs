/*
 * Registers an AutoMapper map from price rule audit DTOs to grid rows by member-name convention.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.PriceRules;
using MIVITIX.Core.DataTransferObjects.Audit;
namespace App.Billing
{
	class PriceRuleAuditProfile : Profile
	{
		public PriceRuleAuditProfile()
		{
			CreateMap<PriceRuleAuditDTO, PriceRuleAuditGrid>();
		}
	}
}
