using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.PanelBillingRules;
using System.Data.Entity.SqlServer;
using System;

namespace App.Billing
{
    /// <summary>
    /// Mapping profile between <see cref="PanelBillingRuleAuditEntryDTO"/> and <see cref="PanelBillingRuleAuditEntryGrid"/>
    /// </summary>
    internal class PanelBillingRuleAuditEntryGridProfile : Profile
    {
        #region Constructor

        public PanelBillingRuleAuditEntryGridProfile()
        {
            // Entry concatenates minutes since DateTime.MinValue, UserName and PanelBillingRuleId,
            // e.g. 1065000000 + "jsmith" + 12 gives "1065000000jsmith12". SqlFunctions.DateDiff
            // only runs inside an Entity Framework query projection, so this map must be used
            // through ProjectTo, not in-memory Map.
            CreateMap<PanelBillingRuleAuditEntryDTO, PanelBillingRuleAuditEntryGrid>()
                .ForMember(a => a.PanelBillingRuleId, a => a.MapFrom(s => s.PanelBillingRuleId))
                .ForMember(a => a.Entry, a => a.MapFrom(s => SqlFunctions.DateDiff("minute",(DateTime?)DateTime.MinValue, s.DateTime) + s.UserName + s.PanelBillingRuleId));
        }
        #endregion
    }
}
