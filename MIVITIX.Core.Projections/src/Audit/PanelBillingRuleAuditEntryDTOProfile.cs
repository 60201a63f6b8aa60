/*
 * Maps a panel billing rule audit entry to its DTO. The audited rule is flattened into
 * PanelBillingRuleId and Name, and Changes is reduced to the Ids of its change records, so the DTO
 * holds references rather than change objects.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class PanelBillingRuleAuditEntryDTOProfile : Profile
    {
        public PanelBillingRuleAuditEntryDTOProfile()
        {
            CreateMap<PanelBillingRuleAuditEntry, PanelBillingRuleAuditEntryDTO>()
                .ForMember(x => x.PanelBillingRuleId, x => x.MapFrom(t => t.PanelBillingRule.Id))
                .ForMember(x => x.Name, x => x.MapFrom(t => t.PanelBillingRule.Name))
                .ForMember(x => x.Changes, x => x.MapFrom(t => t.Changes.Select(c => c.Id)));
        }
    }
}
