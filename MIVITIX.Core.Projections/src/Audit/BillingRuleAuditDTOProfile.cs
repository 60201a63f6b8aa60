/*
 * Defines an AutoMapper map that copies a billing rule's Name and Type onto its audit DTO.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class BillingRuleAuditDTOProfile : Profile
    {
        public BillingRuleAuditDTOProfile()
        {
            // Any other DTO members are still filled by AutoMapper's name matching.
            CreateMap<BBillingRule, BillingRuleAuditDTO>()
                .ForMember(m => m.Name, m => m.MapFrom(f => f.Name))
                .ForMember(m => m.Type, m => m.MapFrom(f => f.Type));
        }
    }
}
