/*
 * Builds an AutoMapper map from the Test entity to TestDTOEntity, so that each related collection
 * on the entity reaches the DTO as a sequence of the related items' Id values rather than as
 * nested objects. Any DTO member not named here falls back to AutoMapper's same-name convention.
 */
using System.Linq;

using AutoMapper;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    /// <summary>
    /// AutoMapper takes the maps this profile declares when the profile is added to a mapper
    /// configuration; it does nothing by itself.
    /// </summary>
    public class TestDTOEntityProfile : Profile
    {
        /// <summary>
        /// Maps must be declared in the constructor, because AutoMapper reads them when it creates
        /// the profile.
        /// </summary>
        public TestDTOEntityProfile()
        {
            // Every ForMember below follows one pattern: it overrides the same-named DTO member
            // with Select(p => p.Id) over the matching entity collection. For example, a test
            // whose Instruments holds items with Ids 4, 7 and 9 maps to Instruments = 4, 7, 9. The
            // Ids come in the source collection's enumeration order, with no sorting or
            // de-duplication, and an empty collection gives an empty Id sequence.
            CreateMap<Domain.Data.Entities.OrderEntry.Tests.Test, DataTransferObjects.OrderEntry.Tests.TestDTOEntity>()
                .ForMember(x => x.QCControls, x => x.MapFrom(t => t.QCControls.Select(p => p.Id)))
                .ForMember(x => x.Instruments, x => x.MapFrom(t => t.Instruments.Select(p => p.Id)))
                .ForMember(x => x.ClientsThatUseItCommonly, x => x.MapFrom(t => t.ClientsThatUseItCommonly.Select(p => p.Id)))
                .ForMember(x => x.ChildReflexiveOrders, x => x.MapFrom(t => t.ChildReflexiveOrders.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesNumeric, x => x.MapFrom(t => t.ClinicalRangesNumeric.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesTiter, x => x.MapFrom(t => t.ClinicalRangesTiter.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesAlpha, x => x.MapFrom(t => t.ClinicalRangesAlpha.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesAlphaMicro, x => x.MapFrom(t => t.ClinicalRangesAlphaMicro.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesMicro, x => x.MapFrom(t => t.ClinicalRangesMicro.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesOpen, x => x.MapFrom(t => t.ClinicalRangesOpen.Select(p => p.Id)))
                .ForMember(x => x.ClinicalRangesSpecicificCuts, x => x.MapFrom(t => t.ClinicalRangesSpecicificCuts.Select(p => p.Id)))
                .ForMember(x => x.CancellationRules, x => x.MapFrom(t => t.CancellationRules.Select(p => p.Id)))
                .ForMember(x => x.ConfidentialClients, x => x.MapFrom(t => t.ConfidentialClients.Select(p => p.Id)))
                .ForMember(x => x.TestReferenceLabConfig, x => x.MapFrom(t => t.TestReferenceLabConfig.Select(p => p.Id)))
                .ForMember(x => x.Questions, x => x.MapFrom(t => t.Questions.Select(p => p.Id)))
                .ForMember(x => x.OrganismGroups, x => x.MapFrom(t => t.OrganismGroups.Select(p => p.Id)))
                .ForMember(x => x.AntibioticGroups, x => x.MapFrom(t => t.AntibioticGroups.Select(p => p.Id)))
                .ForMember(x => x.Findings, x => x.MapFrom(t => t.Findings.Select(p => p.Id)))
                .ForMember(x => x.CultureQuantities, x => x.MapFrom(t => t.CultureQuantities.Select(p => p.Id)))
                .ForMember(x => x.Sources, x => x.MapFrom(t => t.Sources.Select(p => p.Id)))
                .ForMember(x => x.AllowedProcedures, x => x.MapFrom(t => t.AllowedProcedures.Select(p => p.Id)))
                .ForMember(x => x.UnreportableResults, x => x.MapFrom(t => t.UnreportableResults.Select(p => p.Id)))
                .ForMember(x => x.DeltaChecks, x => x.MapFrom(t => t.DeltaChecks.Select(p => p.Id)))
                .ForMember(x => x.ReflexRules, x => x.MapFrom(t => t.ReflexRules.Select(p => p.Id)))
                .ForMember(x => x.Medications, x => x.MapFrom(t => t.Medications.Select(p => p.Id)))
                .ForMember(x => x.ConfirmatoryMedications, x => x.MapFrom(t => t.ConfirmatoryMedications.Select(p => p.Id)))
                .ForMember(x => x.PathologyPrefixes, x => x.MapFrom(t => t.PathologyPrefixes.Select(p => p.Id)))
                .ForMember(x => x.CptCodes, x => x.MapFrom(t => t.CptCodes.Select(p => p.Id)));
        }
    }
}
