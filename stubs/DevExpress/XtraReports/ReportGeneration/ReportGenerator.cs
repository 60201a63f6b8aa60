// Stand-in for DevExpress.XtraReports.ReportGeneration (DevExpress not served): builds a report from a grid view:
// a page header row of the visible columns' captions, a detail row binding each column's field, and the view's
// data source as the report's.
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.ReportGeneration
{
    public class ReportGenerationOptions
    {
        public bool PrintColumnHeaders { get; set; } = true;
    }

    public static class ReportGenerator
    {
        public static XtraReport GenerateReport(XtraReport report, GridView view, ReportGenerationOptions options, bool useDefaultOptions)
            => Build(report, view, options ?? new ReportGenerationOptions());

        public static XtraReport GenerateReport(XtraReport report, GridView view) => Build(report, view, new ReportGenerationOptions());

        internal static XtraReport Build(XtraReport report, GridView view, ReportGenerationOptions options)
        {
            var columns = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            float width = report.PageWidth - report.Margins.Left - report.Margins.Right;
            XRTable Table(string name) => new XRTable { Name = name, SizeF = new System.Drawing.SizeF(width, 25f), Borders = BorderSide.All };
            var header = new XRTableRow { Name = "headerRow" };
            var detail = new XRTableRow { Name = "detailRow" };
            foreach (var column in columns)
            {
                header.Cells.Add(new XRTableCell { Name = "header_" + column.FieldName, Text = column.Caption, Weight = column.Width });
                var cell = new XRTableCell { Name = "cell_" + column.FieldName, Weight = column.Width };
                cell.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", "[" + column.FieldName + "]"));
                detail.Cells.Add(cell);
            }
            var headerTable = Table("headerTable");
            headerTable.Rows.Add(header);
            var detailTable = Table("detailTable");
            detailTable.Rows.Add(detail);
            var pageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 25f, Visible = options.PrintColumnHeaders };
            pageHeader.Controls.Add(headerTable);
            var detailBand = new DetailBand { Name = "Detail", HeightF = 25f };
            detailBand.Controls.Add(detailTable);
            report.Bands.AddRange(new Band[] { new TopMarginBand { Name = "TopMargin" }, pageHeader, detailBand, new BottomMarginBand { Name = "BottomMargin" } });
            report.DataSource = view.DataSource;
            return report;
        }
    }
}
