namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per SusceptibilitySummaryDTO
    /// with the test, source, organism and antibiotics.
    /// </summary>
    public class SusceptibilitySummary : FieldLinesReport
    {
        public SusceptibilitySummary() : base(85, "Order.OrderCode", "TestName", "Source", "OrganimName",
            "AntibioticSensitive", "AntibioticResistant", "AntibioticIntermediate", "Flag")
        {
        }
    }
}
