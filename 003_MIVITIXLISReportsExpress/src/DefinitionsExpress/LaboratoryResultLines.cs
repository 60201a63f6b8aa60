using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The bands of the laboratory result layouts whose designer code is not in the tree (LaboratoryResults,
    /// LaboratoryResults2, LaboratoryResultsRefLab, LaboratoryResultsFax): the logo on top, one line per
    /// LaboratoryResultViewModel with the order, patient and client, then one line per normal and abnormal result.
    /// </summary>
    internal static class LaboratoryResultLines
    {
        internal static void Build(XtraReport report, XRPictureBox logo, string logoParameter)
        {
            logo.Name = "xrPictureBox1";
            var top = new TopMarginBand { Name = "TopMargin" };
            top.Controls.Add(logo);
            report.Bands.AddRange(new Band[]
            {
                top,
                FieldLines.Line("Detail", 80, "Order.Code", "Patient.FullName", "Patient.Code", "Patient.BirtDate",
                    "Client.Code", "Client.Name", "LabDirector", "ReportComent"),
                Results("NormalResult"),
                Results("AbnormalResult"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
            report.Parameters.Add(new Parameter { Name = logoParameter, Visible = false });
        }

        private static DetailReportBand Results(string member)
        {
            var band = new DetailReportBand { Name = "DetailReport_" + member, DataMember = member };
            band.Bands.Add(FieldLines.Line("Detail_" + member, 100, "GroupTestName", "ParentTestName", "ResultFormatted",
                "ResultComment", "ReleaseDate"));
            return band;
        }
    }
}
