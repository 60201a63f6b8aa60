using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.PanelBillingRules;

namespace App.Billing
{
    /// <summary>
    /// Mapping profile between <see cref="PanelBillingRuleAuditDTO"/> and <see cref="PanelBillingRuleAuditGrid"/>
    /// </summary>
    internal class PanelBillingRuleAuditGridProfile : Profile
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PanelBillingRuleAuditGridProfile()
        {
            // Members are matched by name, so PanelName is filled only if the DTO exposes
            // PanelName or a Panel with a Name member.
            CreateMap<PanelBillingRuleAuditDTO, PanelBillingRuleAuditGrid>();
        }

        #endregion
    }
}
