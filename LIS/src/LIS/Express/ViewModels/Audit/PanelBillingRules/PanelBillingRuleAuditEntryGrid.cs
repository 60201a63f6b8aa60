namespace LIS.Express.ViewModels.Audit.PanelBillingRules
{
    /// <summary>
    /// An audit entry for display in the UI
    /// </summary>
    public class PanelBillingRuleAuditEntryGrid : AuditEntryGrid
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PanelBillingRuleAuditEntryGrid() : base() { }

        #endregion

        #region Properties

        /// <summary>
        /// PanelBillingRuleId, Name and Entry are filled by PanelBillingRuleAuditEntryGridProfile;
        /// Entry is the composite key of timestamp, user and rule.
        /// </summary>
        public int PanelBillingRuleId { get; set; }
        public string Name { get; set; }
        public string Entry { get; set; }
        #endregion
    }
}
