namespace LIS.Express.ViewModels.Audit.PanelBillingRules
{
    /// <summary>
    /// Details for an individual audit entry
    /// </summary>
    public class PanelBillingRuleAuditEntryDetails : AuditEntryDetails
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PanelBillingRuleAuditEntryDetails()
            : base()  {  }

        #endregion

        #region Properties

        /// <summary>
        /// The PanelBillingRuleId of the audit entry
        /// </summary>
        public int PanelBillingRuleId { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
