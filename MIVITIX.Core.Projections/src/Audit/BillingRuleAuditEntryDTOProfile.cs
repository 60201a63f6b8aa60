/*
 * Maps a billing-rule audit entry to a DTO that flattens the related rule's Id and Name and keeps
 * only the Ids of its changes.
 */
using System.Linq;
using AutoMapper;
using EF = MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class BillingRuleAuditEntryDTOProfile : Profile
    {
        public BillingRuleAuditEntryDTOProfile()
        {
            CreateMap<EF.Audit.BillingRuleAuditEntry, BillingRuleAuditEntryDTO>()
                .ForMember(x => x.BillingRuleId, x => x.MapFrom(t => t.BillingRule.Id))
                .ForMember(x => x.Name, x => x.MapFrom(t => t.BillingRule.Name))
                .ForMember(x => x.Changes, y => y.MapFrom(t => t.Changes.Select(c => c.Id)));
        }
    }
}
