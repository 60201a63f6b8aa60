/*
 * Registers an AutoMapper map from the panel billing rule entity to its DTO. In that map, each
 * related collection on the entity becomes just the sequence of its members' Id values rather than
 * a set of nested objects.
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
    /// Panel Billing Rule DTO Profile.
    /// </summary>
    public class PanelBillingRuleDTOProfile : Profile
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the PanelBillingRuleDTOProfile class.
        /// </summary>
        public PanelBillingRuleDTOProfile()
        {
            // Members not listed here are left to AutoMapper's name-based convention. The entity's
            // Test collection feeds the DTO's Tests, so those two members must be paired
            // explicitly because their names differ.
            this.CreateMap<PanelBillingRule, PanelBillingRuleDTO>()
            .ForMember(x => x.Clients, x => x.MapFrom(p => p.Clients.Select(c => c.Id)))
            .ForMember(x => x.BillTypes, x => x.MapFrom(p => p.BillTypes.Select(c => c.Id)))
            .ForMember(x => x.Patients, x => x.MapFrom(p => p.Patients.Select(c => c.Id)))
            .ForMember(x => x.Payers, x => x.MapFrom(p => p.Payers.Select(c => c.Id)))
            .ForMember(x => x.Tests, x => x.MapFrom(p => p.Test.Select(c => c.Id)));
        }

        #endregion Constructors and Destructors
    }
}
