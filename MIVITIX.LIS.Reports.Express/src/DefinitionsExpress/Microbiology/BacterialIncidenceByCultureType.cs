namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per
    /// BacterieIncidenceCultureTypeDTO with its culture type.
    /// </summary>
    public class BacterialIncidenceByCultureType : FieldLinesReport
    {
        public BacterialIncidenceByCultureType() : base(300, "OrganismCultureType")
        {
        }
    }
}
