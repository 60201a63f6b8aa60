// Stand-in for DevExpress.XtraReports.UI.PivotGrid (DevExpress not served): a report pivot grid's field keeps its
// name, area and place as the code sets them.
using System.ComponentModel;
using DevExpress.XtraPivotGrid;

namespace DevExpress.XtraReports.UI.PivotGrid
{
    public class XRPivotGridField : Component
    {
        public XRPivotGridField() { }
        public XRPivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; } = -1;
    }
}
