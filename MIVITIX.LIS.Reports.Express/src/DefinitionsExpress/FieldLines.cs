using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>The band the layouts written for this tree print a row with (OrderLog, BlankRequisition2): one label
    /// per field of the row, side by side.</summary>
    internal static class FieldLines
    {
        internal static DetailBand Line(string name, float width, params string[] fields)
        {
            var band = new DetailBand { Name = name };
            for (int i = 0; i < fields.Length; i++)
            {
                var label = new XRLabel { Name = "label" + fields[i], LocationFloat = new DevExpress.Utils.PointFloat(i * width, 0), WidthF = width };
                label.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", "[" + fields[i] + "]"));
                band.Controls.Add(label);
            }
            return band;
        }

        /// <summary>One line per item of the row's collection named member.</summary>
        internal static DetailReportBand Lines(string member, float width, params string[] fields)
        {
            var band = new DetailReportBand { Name = "DetailReport_" + member, DataMember = member };
            band.Bands.Add(Line("Detail_" + member, width, fields));
            return band;
        }
    }

    /// <summary>
    /// The plainest layout, that of the layouts whose designer code is not in the tree: one line per row with a label
    /// per field, and (AddLines) one line per item of a collection of the row.
    /// </summary>
    public class FieldLinesReport : XtraReport
    {
        protected FieldLinesReport(float width, params string[] fields)
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", width, fields),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }

        protected void AddLines(string member, float width, params string[] fields) => Bands.Add(FieldLines.Lines(member, width, fields));
    }
}
