/*
 * Draws one QC lot chart per print pass from a list of QCLotChartReportConfig items, taken from
 * the single ObjectDataSource in ComponentStorage. Before each print, the config at ChartCounter
 * is bound to the chart: its table becomes one line series per LotNumber, plotting ResultValue
 * against AnalysisDate. The chart then either gets that config's limit lines and fixed Y range, or
 * has leftover ones removed. ChartCounter then advances, so successive prints step through the
 * configs in order. SetLogo places an image in the header, aligned by the LogoAlignment parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Aoe;

using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using MIVITIX.LIS.Reports.Express.ReportConfig;


namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
	public partial class QCMultipleLotChartReport : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Index of the config item to draw on the next BeforePrint; it persists between passes and
        /// is only advanced after a chart has been bound.
        /// </summary>
        private int ChartCounter { get; set; }

        public QCMultipleLotChartReport()
        {
            InitializeComponent();
            ChartCounter = 0;
        }

        /// Sets new value for the logo; aligns the logo to the left or right side of the report header, depending on the "LogoAlignment" parameter value
        public void SetLogo(DXImage image)
        {
            xrLogoPictureBox.Image = image;
            string logoAlignment = Parameters["LogoAlignment"]?.Value?.ToString();
            // Any other value, including a missing parameter or null value, centers the image.
            xrLogoPictureBox.ImageAlignment = logoAlignment == "Right" ? ImageAlignment.MiddleRight : logoAlignment == "Left" ? ImageAlignment.MiddleLeft : ImageAlignment.MiddleCenter;
        }

        private void ExpandedSummaryReport_BeforePrint(
              object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Expects at most one component, an ObjectDataSource; with none, dataSource is null
            // and the method changes nothing.
            var dataSource = ComponentStorage
                .Cast<ObjectDataSource>()
                .ToList()
                .SingleOrDefault();
            var dsProductOverview = dataSource?.Cast<QCLotChartReportConfig>().ToList();
            // A null or empty list skips the whole update and leaves ChartCounter untouched.
            if (dsProductOverview?.Count > 0)
            {
                // ChartCounter wraps around the list, so a regenerated document starts again at
                // the first config item.
                ChartCounter %= dsProductOverview.Count;
                var chartLines = dsProductOverview[ChartCounter].ChartLines;
                var data = dsProductOverview[ChartCounter].Table;
                var minValue = dsProductOverview[ChartCounter].MinValue;
                var maxValue = dsProductOverview[ChartCounter].MaxValue;

                chartPerformance.DataSource = data;
                chartPerformance.SeriesDataMember = "LotNumber";
                chartPerformance.SeriesTemplate.ArgumentDataMember = "AnalysisDate";
                chartPerformance.SeriesTemplate.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                chartPerformance.SeriesTemplate.ValueDataMembers.AddRange(new[] { "ResultValue" });
                chartPerformance.SeriesTemplate.View = new LineSeriesView();
                ((LineSeriesView)chartPerformance.SeriesTemplate.View).MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
                chartPerformance.SeriesNameTemplate.BeginText = "Product Overview Report: ";
                
                Legend legend = chartPerformance.Legend;
                legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
                legend.Margins.All = 8;
                legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
                legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
                legend.Direction = LegendDirection.LeftToRight;
                legend.EquallySpacedItems = true;
                legend.MaxHorizontalPercentage = 50;
                legend.MaxVerticalPercentage = 50;


                if (chartLines != null) {
                    XYDiagram diagram = chartPerformance.Diagram as XYDiagram;
                    if (diagram != null) {
                        diagram.AxisX.DateTimeScaleOptions.AggregateFunction = AggregateFunction.None;
                        // Clearing first stops the previous config's limit lines and secondary
                        // axes from piling up across passes before this config's lines and
                        // MinValue to MaxValue range are applied.
                        diagram.AxisY.ConstantLines.Clear();
                        diagram.SecondaryAxesY.Clear();
                        diagram.SecondaryAxesX.Clear();
                        foreach (ConstantLine limitLine in chartLines)
                        {
                            diagram.AxisY.ConstantLines.Add(limitLine);
                        }
                        diagram.AxisY.WholeRange.SetMinMaxValues(minValue, maxValue);
                    }
                }
                else
                {
                    // With no chart lines, the previous pass's limit lines are removed and the Y
                    // axis returns to automatic range, so an earlier fixed range does not carry
                    // over.
                    XYDiagram staleDiagram = chartPerformance.Diagram as XYDiagram;
                    if (staleDiagram != null) {
                        staleDiagram.AxisY.ConstantLines.Clear();
                        staleDiagram.SecondaryAxesY.Clear();
                        staleDiagram.SecondaryAxesX.Clear();
                        staleDiagram.AxisY.WholeRange.Auto = true;
                    }
                }
                // With 3 configs, passes use items 0, 1 and 2; the counter then reaches 3 and
                // wraps to 0 on the next pass.
                ChartCounter += 1;
            }
        }
    }
}
