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
    }
}
