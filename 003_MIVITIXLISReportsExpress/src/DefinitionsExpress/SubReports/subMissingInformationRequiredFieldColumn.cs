using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    /// <summary>
    /// The required-information column of MissingInformation (its designer file is not in the tree): one line per
    /// RequiredInfo with the field required.
    /// </summary>
    public class subMissingInformationRequiredFieldColumn : XtraReport
    {
        public subMissingInformationRequiredFieldColumn()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 300, "RequiredField"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
