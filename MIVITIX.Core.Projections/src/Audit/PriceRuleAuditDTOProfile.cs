/*
 * Defines how AutoMapper turns a BillingPriceRule entity into a PriceRuleAuditDTO; only Item is
 * configured here, and every other destination member is left to AutoMapper's name-matching
 * convention.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using PriceRuleCharge = MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge;

namespace MIVITIX.Core.Projections.Audit
{
    /// <summary>
    /// Its map takes effect only once this profile is added to an AutoMapper configuration, by type
    /// or by assembly scanning.
    /// </summary>
    public class PriceRuleAuditDTOProfile : Profile
    {
        /// <summary>
        /// CreateMap runs once, when the configuration is built, and each later Map call reuses
        /// that map. A BillingCharge value with no branch below leaves Item empty until a branch is
        /// added.
        /// </summary>
        public PriceRuleAuditDTOProfile()
        {
            // Item takes the Name of whichever linked entity matches Charge; any other Charge
            // value yields an empty string, and only that branch's navigation is read.
            CreateMap<BillingPriceRule, PriceRuleAuditDTO>()
                .ForMember(x => x.Item, x => x.MapFrom(l => (
                                                            l.Charge == PriceRuleCharge.Test ? l.Test.Name : 
                                                            l.Charge == PriceRuleCharge.AdditionalFee ? l.AdditionalFee.Name : 
                                                            l.Charge == PriceRuleCharge.Procedure ? l.Procedure.Name : 
                                                            l.Charge == PriceRuleCharge.TravelFee ? l.TravelFee.Name : 
                                                            l.Charge == PriceRuleCharge.Organism ? l.Organism.Name : 
                                                            l.Charge == PriceRuleCharge.Sensitivity ? l.Sensitivity.Name : string.Empty)));
                                                            
        }
    }
}
