/*
 * Grid row for panel billing rule audits, filled from PanelBillingRuleAuditDTO by a profile that
 * maps same-named properties.
 */
using MIVITIX.Core.DataTransferObjects;
namespace LIS.Express.ViewModels.Audit.PanelBillingRules
{
    public class PanelBillingRuleAuditGrid : LISDTO
    {
        #region Constructor

        public PanelBillingRuleAuditGrid() : base() { }
        #endregion

        #region Properties

        public string Name { get; set; }
        public string PanelName { get; set; }
        #endregion
    }
}
