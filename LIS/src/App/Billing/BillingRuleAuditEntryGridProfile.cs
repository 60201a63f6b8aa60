/*
 * Maps billing rule audit entries to grid rows and builds a composite Entry string inside a
 * query-translatable expression.
 */
using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.BillingRules;

namespace App.Billing;

class BillingRuleAuditEntryGridProfile : Profile
{
	public BillingRuleAuditEntryGridProfile()
	{
		var datePart = ResourceStrings.GetString2(82407);
		// SqlFunctions.DateDiff works only when translated by LINQ to Entities, so this map suits
		// queryable projection. Entry joins the date count, user name and rule id with no
		// separator, e.g. 5, "ab", 7 gives "5ab7".
		CreateMap<BillingRuleAuditEntryDTO, BillingRuleAuditEntryGrid>().ForMember(dest => dest.BillingRuleId, opt => opt.MapFrom(src => src.BillingRuleId)).ForMember(dest => dest.Entry, opt => opt.MapFrom(src => SqlFunctions.DateDiff(datePart, DateTime.MinValue, src.DateTime) + src.UserName + src.BillingRuleId));
	}
}
