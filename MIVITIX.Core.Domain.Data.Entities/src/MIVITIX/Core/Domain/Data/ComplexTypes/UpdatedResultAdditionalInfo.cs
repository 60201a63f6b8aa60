namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// Comments given when a released result is updated: one for the lab, one for the report.
    /// </summary>
    public class UpdatedResultAdditionalInfo
    {
        public string InternalComments { get; set; }
        public string ReportComments { get; set; }
    }
}
