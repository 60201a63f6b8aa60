// Stand-in for DevExpress.XtraGrid.Views.Printing report generation (DevExpress not served; part of the reports
// slice): a grid view factory hands a grid view to the report generator, which lays the report out from the
// view's visible columns (DevExpress.XtraReports.ReportGeneration.ReportGenerator).
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.ReportGeneration;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraGrid.Views.Printing
{
    public class ColumnImplementer { }
    public class DataRowImplementer { }

    public class GridViewFactoryImplementer
    {
        public GridViewFactoryImplementer(GridView view) { View = view; }
        public GridView View { get; }
    }

    public static class ReportGenerationExtensions<TColumn, TDataRow>
    {
        public static void Generate(XtraReport report, GridViewFactoryImplementer factory) => report.Generate(factory);
    }

    public static class ReportGenerationExtensions
    {
        public static void Generate(this XtraReport report, GridViewFactoryImplementer factory) =>
            ReportGenerator.Build(report, factory.View, new ReportGenerationOptions());
    }
}
