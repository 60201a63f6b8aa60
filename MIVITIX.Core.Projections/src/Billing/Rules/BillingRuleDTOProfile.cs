/*
 * Defines an AutoMapper profile that flattens a billing rule entity into its DTO. It copies names
 * from the bill type, payer, client and patient references and reduces tests to their Ids.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using System.Linq;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class BillingRuleDTOProfile : Profile
    {
        public BillingRuleDTOProfile()
        {
            CreateMap<BBillingRule, BillingRuleDTO>()
                .ForMember(m => m.BillTypeName, m => m.MapFrom(f => f.BillType.Name))
                .ForMember(m => m.PayerName, m => m.MapFrom(f => f.Payer.Name))
                .ForMember(m => m.ClientName, m => m.MapFrom(f => f.Client.Name))
                .ForMember(m => m.PatientName, m => m.MapFrom(f => f.Patient.FirstName + " " + f.Patient.LastName))
                .ForMember(m => m.Tests, m => m.MapFrom(f => f.Tests.Select(t => t.Id)));
        }
    }
}
