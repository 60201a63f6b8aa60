/*
 * Holds the details for a modifier rule audit record, adding a Name string to what LISDTO
 * provides. The profile in the App.Billing namespace fills it from ModifierRuleAuditDTO.
 * AutoMapper discovers that profile alongside the other Profile subclasses.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.ModifierRules;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;

namespace LIS.Express.ViewModels.Audit.ModifierRules
{
    public class ModifierRuleAuditDetails : LISDTO
    {
        #region Constructors

        public ModifierRuleAuditDetails() { }

        #endregion

        #region Public Properties

        public string Name { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class ModifierRuleAuditDetailsProfile : Profile
    {
        #region Constructors

        public ModifierRuleAuditDetailsProfile()
        {
            // Without ForMember calls, Name is filled only from a source member AutoMapper matches
            // by name; unmatched destination members keep their defaults.
            CreateMap<ModifierRuleAuditDTO, ModifierRuleAuditDetails>();
        }

        #endregion
    }
}
