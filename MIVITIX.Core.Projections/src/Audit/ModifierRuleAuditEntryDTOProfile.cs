/*
 * Maps a modifier rule audit entry to its DTO. The audited rule is flattened to its Id and Name,
 * and Changes is reduced to the Ids of its change records.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class ModifierRuleAuditEntryDTOProfile : Profile
    {
        public ModifierRuleAuditEntryDTOProfile()
        {
            CreateMap<ModifierRuleAuditEntry, ModifierRuleAuditEntryDTO>()
                .ForMember(x => x.ModifierRuleId, x => x.MapFrom(t => t.ModifierRule.Id))
                .ForMember(x => x.Name, x => x.MapFrom(t => t.ModifierRule.Name))
                .ForMember(x => x.Changes, x => x.MapFrom(t => t.Changes.Select(c => c.Id)));
        }
    }
}
