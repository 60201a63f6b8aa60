/*
 * Maps BillingPriceRule to PriceRuleDTO, replacing each related collection with the Id values of
 * its items, so the DTO carries only references.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using System.Linq;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class PriceRuleDTOProfile : Profile
    {
        public PriceRuleDTOProfile()
        {
            CreateMap<BillingPriceRule, PriceRuleDTO>()
                .ForMember(x => x.BillTypes, x => x.MapFrom(p => p.BillTypes.Select(m => m.Id)))
                .ForMember(x => x.Payers, x => x.MapFrom(p => p.Payers.Select(m => m.Id)))
                .ForMember(x => x.Clients, x => x.MapFrom(p => p.Clients.Select(m => m.Id)))
                .ForMember(x => x.Patients, x => x.MapFrom(p => p.Patients.Select(m => m.Id)));
        }
    }
}
