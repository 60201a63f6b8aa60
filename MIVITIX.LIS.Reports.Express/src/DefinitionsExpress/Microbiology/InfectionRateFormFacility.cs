namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per InfectionRateDTO with the
    /// client, month, infections and census.
    /// </summary>
    public class InfectionRateFormFacility : FieldLinesReport
    {
        public InfectionRateFormFacility() : base(120, "Client.Name", "Month", "Year", "Infections", "Census")
        {
        }
    }
}
