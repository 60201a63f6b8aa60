/*
 * AutoMapper profile that flattens a reflex rule entity into its DTO, replacing each related
 * collection with the list of its members' Ids.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

namespace MIVITIX.Core.Projections.Rules.ReflexRules
{
    public class ReflexRuleDTOProfile : Profile
    {
        public ReflexRuleDTOProfile()
        {
            // Each listed collection is projected with Select to its Id values, so a rule whose
            // Tests hold ids 5 and 9 maps to Tests [5, 9]. Members not configured here are left to
            // AutoMapper's same-name matching.
            CreateMap<ReflexRule, ReflexRuleDTO>()
                .ForMember(x => x.Tests, opt => opt.MapFrom(t => t.Tests.Select(x => x.Id)))
                .ForMember(x => x.Medications, opt => opt.MapFrom(t => t.Medications.Select(x => x.Id)))
                .ForMember(x => x.Clients, opt => opt.MapFrom(t => t.Clients.Select(x => x.Id)))
                .ForMember(x => x.AlphaMatches, opt => opt.MapFrom(t => t.AlphaMatches.Select(x => x.Id)))
                .ForMember(x => x.MicrobiologyAlphaMatches, opt => opt.MapFrom(t => t.MicrobiologyAlphaMatches.Select(x => x.Id)))
                .ForMember(x => x.ToxicologyClinicalRanges, opt => opt.MapFrom(t => t.ToxicologyClinicalRanges.Select(x => x.Id)));
        }
    }
}
