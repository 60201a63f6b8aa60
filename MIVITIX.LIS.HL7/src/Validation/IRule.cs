namespace MIVITIX.LIS.HL7.Validation
{
    /// <summary>
    /// Derived interfaces define rules against light or heavy
    /// HL7 object models
    /// </summary>
    public interface IRule
    {
        /// <summary>
        /// A readable text for the rule, separate from any validation outcome.
        /// </summary>
        string Description { get; }
    }
}
