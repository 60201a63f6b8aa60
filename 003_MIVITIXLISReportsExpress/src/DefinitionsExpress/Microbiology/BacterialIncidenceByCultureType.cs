using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per
    /// BacterieIncidenceCultureTypeDTO with its culture type.
    /// </summary>
    public class BacterialIncidenceByCultureType : XtraReport
    {
        public BacterialIncidenceByCultureType()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 300, "OrganismCultureType"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
