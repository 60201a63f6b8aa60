/*
 * Registers an AutoMapper mapping from a billing modifier rule to its audit DTO. The Item member
 * shows the name of the related entity that the rule's Charge kind points at. All other DTO
 * members are filled by AutoMapper's matching of member names.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Projections.Audit
{
    public class ModifierRuleAuditDTOProfile : Profile
    {
        public ModifierRuleAuditDTOProfile()
        {
            CreateMap<BillingModifierRule, ModifierRuleAuditDTO>()
                .ForMember(x => x.Item, x => x.MapFrom(l => (int)l.Charge == (int)BillingCharge.Test ? 
                                                                l.Test.Name : ((int)l.Charge == (int)BillingCharge.AdditionalFee ? 
                                                                                   l.AdditionalFee.Name : ((int)l.Charge == (int)BillingCharge.Procedure ?
                                                                                                              l.Procedure.Name : ((int)l.Charge == (int)BillingCharge.TravelFee ? 
                                                                                                                                     l.TravelFee.Name : ((int)l.Charge == (int)BillingCharge.Organism ?
                                                                                                                                                            l.Organism.Name : (((int)l.Charge == (int)BillingCharge.BillingRule ? 
                                                                                                                                                                                   l.BillingRule.Name : (((int)l.Charge == (int)BillingCharge.Sensitivity ? 
                                                                                                                                                                                                              l.Sensitivity.Name : string.Empty))))))))));
        }
    }    

}
