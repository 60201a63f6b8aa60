/*
 * Maps price rule audit entry DTOs to grid rows, copying PriceRuleId and building a composite
 * Entry string from the entry time, user name and rule id.
 */
using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using LIS.Express.ViewModels.Audit.PriceRules;
using MIVITIX.Core.DataTransferObjects.Audit;
namespace App.Billing
{
	class PriceRuleAuditEntryProfile : Profile
	{
		public PriceRuleAuditEntryProfile()
		{
			CreateMap<PriceRuleAuditEntryDTO, PriceRuleAuditEntryGrid>()
				.ForMember(s => s.PriceRuleId, opt => opt.MapFrom(src => src.PriceRuleId))
				.ForMember(s => s.Entry, opt => opt.MapFrom(src => SqlFunctions.DateDiff("minute", DateTime.MinValue, src.DateTime) + src.UserName + src.PriceRuleId));
		}
	}
}
