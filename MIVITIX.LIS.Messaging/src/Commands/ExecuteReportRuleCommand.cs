namespace MIVITIX.LIS.Messaging.Commands
{
    ///<summary>
    /// Represents command to execute a report rule.
    /// </summary>
    public class ExecuteReportRuleCommand : Command
    {
        /// <summary>
        /// Readonly and set only in the constructor, so each command stays tied to one report rule.
        /// </summary>
        private readonly int _reportRuleId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecuteReportRuleCommand"/> class.
        /// </summary>
        public ExecuteReportRuleCommand(int reportRuleId)
        {
            this._reportRuleId = reportRuleId;
        }

        /// <summary>
        /// Gets the report rule identifier.
        /// <value>
        /// The report rule identifier.
        /// </value>
        /// </summary>
        public int ReportRuleId => _reportRuleId;
    }
}
