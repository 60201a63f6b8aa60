using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.PanelBillingRules;

namespace App.Billing
{
    /// <summary>
    /// Mapping profile between <see cref="PanelBillingRuleAuditEntryDTO"/> and <see cref="PanelBillingRuleAuditEntryDetails"/>
    /// </summary>
    internal class PanelBillingRuleAuditEntryDetailsProfile : Profile
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PanelBillingRuleAuditEntryDetailsProfile()
        {
            // Copies by matching member names only, so PanelBillingRuleId and Name are filled only
            // while the DTO keeps members with those same names; a rename silently leaves
            // defaults.
            CreateMap<PanelBillingRuleAuditEntryDTO, PanelBillingRuleAuditEntryDetails>();
        }

        #endregion
    }
}
