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
        private static readonly string[] ResultFields = { "GroupTestName", "ParentTestName", "TestName", "Result", "Flag", "MeasuringUnit", "ReferenceRange", "ResultComment", "ReleaseDate" };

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
                FieldLines.Lines("NormalResult", 100, ResultFields),
                FieldLines.Lines("AbnormalResult", 100, ResultFields),
                new BottomMarginBand { Name = "BottomMargin" }
            });
            report.Parameters.Add(new Parameter { Name = logoParameter, Visible = false });
        }
    }
}
