using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per SusceptibilitySummaryDTO
    /// with the test, source, organism and antibiotics.
    /// </summary>
    public class SusceptibilitySummary : XtraReport
    {
        public SusceptibilitySummary()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 85, "Order.OrderCode", "TestName", "Source", "OrganimName", "AntibioticSensitive", "AntibioticResistant", "AntibioticIntermediate", "Flag"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
