using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per
    /// BacterieIncidencePatientDTO with the patient, order, test, organism and sources.
    /// </summary>
    public class BacterialIncidenceByPatient : XtraReport
    {
        public BacterialIncidenceByPatient()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 120, "Patient.LastName", "Order.OrderCode", "TestName", "OrganimName", "Sources"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
