/*
 * Registers an AutoMapper map from the billing payment posting rule entity to its DTO. Each
 * related collection is replaced by the Id values of its items, so the DTO carries references
 * instead of nested entities.
 */
#region Using Directives

using System.Linq;

using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

#endregion Using Directives

namespace MIVITIX.Core.Projections.Billing.Rules
{
    /// <summary>
    /// Payment Posting Rule DTO Profile.
    /// </summary>
    public class PaymentPostingRuleDTOProfile : Profile
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the PaymentPostingRuleDTOProfile class.
        /// </summary>
        public PaymentPostingRuleDTOProfile()
        {
            // The entity's GroupCodes collection is mapped by hand to AdjustmentGroupCodes because
            // the names differ. The other five collections share names with their DTO members but
            // are still projected to Ids here rather than mapped item by item.
            this.CreateMap<BillingPaymentPostingRule, PaymentPostingRuleDTO>()
                .ForMember(x => x.Cases, x => x.MapFrom(p => p.Cases.Select(m => m.Id)))
                .ForMember(x => x.BillTypes, x => x.MapFrom(p => p.BillTypes.Select(m => m.Id)))
                .ForMember(x => x.Payers, x => x.MapFrom(p => p.Payers.Select(m => m.Id)))
                .ForMember(x => x.AdjustmentCodes, x => x.MapFrom(p => p.AdjustmentCodes.Select(m => m.Id)))
                .ForMember(x => x.RemarkCodes, x => x.MapFrom(p => p.RemarkCodes.Select(m => m.Id)))
                .ForMember(x => x.AdjustmentGroupCodes, x => x.MapFrom(p => p.GroupCodes.Select(m => m.Id)));
        }

        #endregion Constructors and Destructors
    }
}
