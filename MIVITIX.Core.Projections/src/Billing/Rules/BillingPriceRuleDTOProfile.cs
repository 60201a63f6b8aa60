/*
 * Maps the billing price rule entity to its DTO with AutoMapper, turning each linked collection
 * into a sequence of IDs and filling Item with the name of whichever linked record the rule's
 * charge kind points to.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using PriceRuleChargeTypeEnum = MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge;
using System.Linq;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    /// <summary>
    /// Deriving from Profile lets the map declared in the constructor be added to an AutoMapper
    /// configuration.
    /// </summary>
    public class BillingPriceRuleDTOProfile : Profile
    {
        /// <summary>
        /// Only the entity-to-DTO direction is declared. For Item, the chain tests Charge against
        /// six kinds in turn, so a Procedure charge yields Procedure.Name, and any other charge
        /// value yields an empty string.
        /// </summary>
        public BillingPriceRuleDTOProfile()
        {
            // The bill type, payer, client and patient links are flattened to ID lists, the same
            // way as for permitted diagnoses.
            CreateMap<BillingPriceRule, BillingPriceRuleDTO>()
                .ForMember(x => x.BillTypes, p => p.MapFrom(m => m.BillTypes.Select(x => x.Id)))
                .ForMember(x => x.Payers, p => p.MapFrom(m => m.Payers.Select(x => x.Id)))
                .ForMember(x => x.Clients, p => p.MapFrom(m => m.Clients.Select(x => x.Id)))
                .ForMember(x => x.Patients, p => p.MapFrom(m => m.Patients.Select(x => x.Id)))
                .ForMember(x => x.Item, x => x.MapFrom(
                    l =>
                        l.Charge == PriceRuleChargeTypeEnum.Test
                            ? l.Test.Name
                        : l.Charge == PriceRuleChargeTypeEnum.AdditionalFee
                        ? l.AdditionalFee.Name
                        : l.Charge == PriceRuleChargeTypeEnum.Procedure
                        ? l.Procedure.Name
                        : l.Charge == PriceRuleChargeTypeEnum.TravelFee
                        ? l.TravelFee.Name
                        : l.Charge == PriceRuleChargeTypeEnum.Organism
                        ? l.Organism.Name
                        : l.Charge == PriceRuleChargeTypeEnum.Sensitivity
                        ? l.Sensitivity.Name :
                        ""));
        }
    }
}
