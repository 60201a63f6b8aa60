/*
 * Registers an AutoMapper map that flattens a price rule audit entry, reading the rule's id and
 * name through its PriceRule.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class PriceRuleAuditEntryDTOProfile : Profile
    {
        public PriceRuleAuditEntryDTOProfile()
        {
            CreateMap<PriceRuleAuditEntry, PriceRuleAuditEntryDTO>()
                .ForMember(x => x.PriceRuleId, x => x.MapFrom(t => t.PriceRule.Id))
                .ForMember(x => x.Name, x => x.MapFrom(t => t.PriceRule.Name))
                .ForMember(x => x.Changes, x => x.MapFrom(t => t.Changes.Select(c => c.Id)));
        }
    }
}
