/*
 * Sets up an AutoMapper map from a billing modifier rule entity to its DTO, turning each related
 * collection into a sequence of ids so the DTO holds plain references instead of nested objects.
 * System.Linq is needed for the Select calls.
 */
using System.Linq;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class ModifierRuleDTOProfile : AutoMapper.Profile
    {
        public ModifierRuleDTOProfile()
        {
            CreateMap<Domain.Data.Entities.Billing.Rules.BillingModifierRule, Core.DataTransferObjects.Billing.Rules.ModifierRuleDTO>()
                .ForMember(x => x.BillTypes, x => x.MapFrom(p => p.BillTypes.Select(m => m.Id)))
                .ForMember(x => x.Payers, x => x.MapFrom(p => p.Payers.Select(m => m.Id)))
                .ForMember(x => x.Clients, x => x.MapFrom(p => p.Clients.Select(m => m.Id)))
                .ForMember(x => x.Patients, x => x.MapFrom(p => p.Patients.Select(m => m.Id)))
                .ForMember(x => x.Modifiers, x => x.MapFrom(p => p.Modifiers.Select(m => m.Id)))

                .ForMember(x => x.CombineTests, x => x.MapFrom(p => p.CombineTests.Select(m => m.Id)))
                .ForMember(x => x.CombineAdditionalFees, x => x.MapFrom(p => p.CombineAdditionalFees.Select(m => m.Id)))
                .ForMember(x => x.CombineTravelFees, x => x.MapFrom(p => p.CombineTravelFees.Select(m => m.Id)))
                .ForMember(x => x.CombineProcedures, x => x.MapFrom(p => p.CombineProcedures.Select(m => m.Id)))
                .ForMember(x => x.CombineOrganisms, x => x.MapFrom(p => p.CombineOrganisms.Select(m => m.Id)))
                .ForMember(x => x.CombineSensitivities, x => x.MapFrom(p => p.CombineSensitivities.Select(m => m.Id)))

                .ForMember(x => x.CptCodes, x => x.MapFrom(p => p.CptCodes.Select(m => m.BillingCptCodeId)))
                ;
        }
    }
}
