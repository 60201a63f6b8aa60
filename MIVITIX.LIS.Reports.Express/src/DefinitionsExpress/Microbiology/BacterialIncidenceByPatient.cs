namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per
    /// BacterieIncidencePatientDTO with the patient, order, test, organism and sources.
    /// </summary>
    public class BacterialIncidenceByPatient : FieldLinesReport
    {
        public BacterialIncidenceByPatient() : base(120, "Patient.LastName", "Order.OrderCode", "TestName",
            "OrganimName", "Sources")
        {
        }
    }
}
