using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per InfectionRateDTO with the
    /// client, month, infections and census.
    /// </summary>
    public class InfectionRateFormFacility : XtraReport
    {
        public InfectionRateFormFacility()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 120, "Client.Name", "Month", "Year", "Infections", "Census"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
