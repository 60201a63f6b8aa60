/*
 * Maps a panel billing rule to its audit DTO. It copies the rule's Name and takes PanelName from
 * the linked Panel's Name.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class PanelBillingRuleAuditDTOProfile : Profile
    {
        public PanelBillingRuleAuditDTOProfile()
        {
            CreateMap<PanelBillingRule, PanelBillingRuleAuditDTO>()
                .ForMember(m => m.Name, m => m.MapFrom(f => f.Name))
                .ForMember(m => m.PanelName, m => m.MapFrom(f => f.Panel.Name));
        }
    }
}
