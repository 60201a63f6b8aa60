/*
 * Lays out a DevExpress report over CummulativeResultViewModel rows supplied through one
 * ObjectDataSource, grouped on three levels, with each detail row holding a line chart and a
 * results sub-report. InitializeComponent builds every band and control and hooks two handlers.
 * Before printing, the report handler gives the sub-report the test results of all rows. While the
 * chart draws, each point's marker is coloured from its flag. The bottom margin carries a legend
 * of flag texts and the page info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UI.PivotGrid;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>
    /// Cumulative results fax report, grouped on three levels, with a trend chart and a results
    /// sub-report for each detail row.
    /// </summary>
    public class CummulativeDetailedResultFax : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel lblTopNote;
        private XRLabel lblTopBinding;
        private DevExpress.XtraReports.Parameters.Parameter firstParameter;
        private DevExpress.XtraReports.Parameters.Parameter secondParameter;
        private DevExpress.XtraReports.Parameters.Parameter thirdParameter;
        private DevExpress.XtraReports.Parameters.Parameter fourthParameter;
        private GroupHeaderBand groupHeaderOuter;
        private XRLabel lblOuterTitle;
        private XRLabel lblOuterSubtitle;
        private XRLabel lblOuterLine3;
        private GroupHeaderBand groupHeaderMiddle;
        private XRLabel lblTopTitle;
        private XRPageInfo pageInfoRight;
        private XRPageInfo pageInfoCenter;
        private XRLabel lblBottomBinding;
        private XRLabel lblMiddleLine2;
        private XRLabel lblMiddleLine3;
        private XRLabel lblMiddleValue;
        private XRLabel lblMiddleCaption;
        private XRLine xrLineSeparator;
        private XRLabel lblOuterLine4;
        /// <summary>
        /// Typed to CummulativeResultViewModel, it is both the report's DataSource and the only
        /// component put in ComponentStorage, which the BeforePrint handler reads back.
        /// </summary>
        private ObjectDataSource objectDataSource;
        private XRPivotGridField pivotGridField;
        /// <summary>
        /// Zero height and collapsed, so this header adds the innermost grouping and sort level
        /// without printing anything.
        /// </summary>
        private GroupHeaderBand groupHeaderInner;
        private XRLabel lblDetailTitle;
        private XRChart resultChart;
        private XRSubreport subreportResults;
        /// <summary>
        /// The legend row has eleven cells. The flag cells take their Text from the same lookups
        /// that the chart handler compares against.
        /// </summary>
        private XRTable legendTable;
        private XRTableRow legendRow;
        private XRTableCell captionCell;
        private XRTableCell orangeFlagCell1;
        private XRTableCell orangeTextCell1;
        private XRTableCell orangeFlagCell2;
        private XRTableCell orangeTextCell2;
        private XRTableCell blueFlagCell;
        private XRTableCell blueTextCell;
        private XRTableCell redFlagCell1;
        private XRTableCell redTextCell1;
        private XRTableCell redFlagCell2;
        private XRTableCell redTextCell2;
        private XRLabel lblTopHeading;
        /// <summary>
        /// All five parameters are registered in the report's Parameters collection. This one has
        /// Visible set to false, so it is not offered for entry.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter hiddenParameter;

        public CummulativeDetailedResultFax()
        {
            // Every band, control and event hook is created here, so the fields stay null until
            // this call returns.
            InitializeComponent();
        }

        /// <summary>
        /// The logo is ignored; this layout shows no image.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
        }

        /// <summary>
        /// Runs once before the report prints, so the sub-report's data is set before any detail
        /// band is rendered.
        /// </summary>
        private void XRControl_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ComponentStorage is expected to hold exactly one ObjectDataSource; SingleOrDefault
            // throws if there are two, and with none the following Cast is called on null and
            // throws.
            var CummulativeResultViewModels = (ComponentStorage.Cast<ObjectDataSource>().ToList()).SingleOrDefault().Cast<CummulativeResultViewModel>().ToList();
            // Flattens the TestResults of every view model into one sequence, so the results
            // sub-report receives all results and not only those of the current row.
            subreportResults.ReportSource.DataSource = CummulativeResultViewModels.SelectMany(c => c.TestResults);
        }

        /// <summary>
        /// Runs once for each drawn chart point and sets marker fill and border together. A flag
        /// equal to lookup 22764 gives yellow, one equal to 22772 gives red, and any other value,
        /// including null, gives blue.
        /// </summary>
        private void SAL_CUM_CUMMULATIVERESULT_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // Each point's Tag is expected to be a CummulativeTestResultViewModel; any other Tag
            // makes the cast yield null and the property access throw.
            var FlagShortName = (e.SeriesPoint.Tag as CummulativeTestResultViewModel).FlagShortName;
            // These four lookups are the same flag texts shown in the footer legend cells, so the
            // marker colours and the legend stay matched only while both use the same keys.
            if (FlagShortName == StringLookup.Get(22761) || FlagShortName == StringLookup.Get(22764))
            {
                e.SeriesDrawOptions.Marker.Color = Color.Yellow;
                e.SeriesDrawOptions.Marker.BorderColor = Color.Yellow;
            }
            else if (FlagShortName == StringLookup.Get(22769) || FlagShortName == StringLookup.Get(22772))
            {
                e.SeriesDrawOptions.Marker.Color = Color.Red;
                e.SeriesDrawOptions.Marker.BorderColor = Color.Red;
            }
            else
            {
                e.SeriesDrawOptions.Marker.Color = Color.Blue;
                e.SeriesDrawOptions.Marker.BorderColor = Color.Blue;
            }
        }

        /// <summary>
        /// Releases the designer components container along with the report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Init calls bracket the setup so the chart, table and data source apply their settings
        /// together at EndInit. The report margins of 130 and 75 match the margin band heights of
        /// 129.875 and 74.958. The series filter drops points whose filtered member equals -1.
        /// Because PrintOnEmptyDataSource is false, a source with no rows produces no pages.
        /// </summary>
        private void InitializeComponent()
        {
            XYDiagram xyDiagram = new XYDiagram();
            Series resultSeries = new Series();
            LineSeriesView lineSeriesView = new LineSeriesView();
            this.detailBand = new DetailBand();
            this.xrLineSeparator = new XRLine();
            this.lblDetailTitle = new XRLabel();
            this.subreportResults = new XRSubreport();
            this.resultChart = new XRChart();
            this.topMarginBand = new TopMarginBand();
            this.lblTopHeading = new XRLabel();
            this.lblTopNote = new XRLabel();
            this.lblTopBinding = new XRLabel();
            this.lblTopTitle = new XRLabel();
            this.firstParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.bottomMarginBand = new BottomMarginBand();
            this.legendTable = new XRTable();
            this.legendRow = new XRTableRow();
            this.captionCell = new XRTableCell();
            this.orangeFlagCell1 = new XRTableCell();
            this.orangeTextCell1 = new XRTableCell();
            this.orangeFlagCell2 = new XRTableCell();
            this.orangeTextCell2 = new XRTableCell();
            this.blueFlagCell = new XRTableCell();
            this.blueTextCell = new XRTableCell();
            this.redFlagCell1 = new XRTableCell();
            this.redTextCell1 = new XRTableCell();
            this.redFlagCell2 = new XRTableCell();
            this.redTextCell2 = new XRTableCell();
            this.pageInfoRight = new XRPageInfo();
            this.pageInfoCenter = new XRPageInfo();
            this.lblBottomBinding = new XRLabel();
            this.fourthParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.secondParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.thirdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderOuter = new GroupHeaderBand();
            this.lblOuterLine4 = new XRLabel();
            this.lblOuterTitle = new XRLabel();
            this.lblOuterSubtitle = new XRLabel();
            this.lblOuterLine3 = new XRLabel();
            this.groupHeaderMiddle = new GroupHeaderBand();
            this.lblMiddleValue = new XRLabel();
            this.lblMiddleLine2 = new XRLabel();
            this.lblMiddleLine3 = new XRLabel();
            this.lblMiddleCaption = new XRLabel();
            this.groupHeaderInner = new GroupHeaderBand();
            this.objectDataSource = new ObjectDataSource();
            this.pivotGridField = new XRPivotGridField();
            this.hiddenParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((ISupportInitialize)this.resultChart).BeginInit();
            ((ISupportInitialize)xyDiagram).BeginInit();
            ((ISupportInitialize)resultSeries).BeginInit();
            ((ISupportInitialize)lineSeriesView).BeginInit();
            ((ISupportInitialize)this.legendTable).BeginInit();
            ((ISupportInitialize)this.objectDataSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.Controls.AddRange(new XRControl[] {
            this.xrLineSeparator,
            this.lblDetailTitle,
            this.subreportResults,
            this.resultChart});
            this.detailBand.HeightF = 230.2916F;
            this.detailBand.KeepTogether = true;
            this.detailBand.MultiColumn.ColumnCount = 2;
            this.detailBand.Name = StringLookup.Get(5809);
            this.detailBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLineSeparator
            // 
            this.xrLineSeparator.BackColor = Color.Transparent;
            this.xrLineSeparator.BorderColor = Color.Transparent;
            this.xrLineSeparator.BorderWidth = 1F;
            this.xrLineSeparator.ForeColor = Color.Black;
            this.xrLineSeparator.LocationFloat = new PointFloat(0F, 23F);
            this.xrLineSeparator.Name = StringLookup.Get(6639);
            this.xrLineSeparator.SizeF = new SizeF(796.9998F, 5F);
            this.xrLineSeparator.StylePriority.UseBackColor = false;
            this.xrLineSeparator.StylePriority.UseBorderColor = false;
            this.xrLineSeparator.StylePriority.UseBorderWidth = false;
            this.xrLineSeparator.StylePriority.UseForeColor = false;
            // 
            // lblDetailTitle
            // 
            this.lblDetailTitle.BackColor = Color.Transparent;
            this.lblDetailTitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(22854))});
            this.lblDetailTitle.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.lblDetailTitle.LocationFloat = new PointFloat(0F, 0F);
            this.lblDetailTitle.Name = StringLookup.Get(7384);
            this.lblDetailTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblDetailTitle.SizeF = new SizeF(796.9997F, 23F);
            this.lblDetailTitle.StylePriority.UseBackColor = false;
            this.lblDetailTitle.StylePriority.UseFont = false;
            this.lblDetailTitle.StylePriority.UseTextAlignment = false;
            this.lblDetailTitle.Text = StringLookup.Get(7384);
            this.lblDetailTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // subreportResults
            // 
            this.subreportResults.LocationFloat = new PointFloat(383.3333F, 28F);
            this.subreportResults.Name = StringLookup.Get(10433);
            this.subreportResults.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(21889), null, StringLookup.Get(22899)));
            this.subreportResults.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(22920), null, StringLookup.Get(22920)));
            this.subreportResults.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(22933), null, StringLookup.Get(22950)));
            this.subreportResults.ReportSource = new subCumulativeResult();
            this.subreportResults.SizeF = new SizeF(413.6664F, 23F);
            // 
            // resultChart
            // 
            this.resultChart.BorderColor = Color.Black;
            this.resultChart.Borders = BorderSide.None;
            xyDiagram.AxisX.Label.Border.Visibility = DefaultBoolean.False;
            xyDiagram.AxisX.Label.DXFont = new DXFont(StringLookup.Get(5930), 8F);
            xyDiagram.AxisX.Reverse = true;
            xyDiagram.AxisX.VisibleInPanesSerializable = StringLookup.Get(22969);
            xyDiagram.AxisY.Label.Border.Visibility = DefaultBoolean.False;
            xyDiagram.AxisY.Label.DXFont = new DXFont(StringLookup.Get(5930), 8F);
            xyDiagram.AxisY.VisibleInPanesSerializable = StringLookup.Get(22969);
            xyDiagram.DefaultPane.BorderVisible = false;
            xyDiagram.DefaultPane.EnableAxisXScrolling = DefaultBoolean.False;
            xyDiagram.DefaultPane.EnableAxisXZooming = DefaultBoolean.False;
            xyDiagram.DefaultPane.EnableAxisYScrolling = DefaultBoolean.False;
            xyDiagram.DefaultPane.EnableAxisYZooming = DefaultBoolean.False;
            xyDiagram.DefaultPane.SelectionRectangle.BorderVisible = false;
            xyDiagram.DefaultPane.StackedBarTotalLabel.Border.Visibility = DefaultBoolean.False;
            this.resultChart.Diagram = xyDiagram;
            this.resultChart.Legend.Name = StringLookup.Get(22974);
            this.resultChart.Legend.Visibility = DefaultBoolean.False;
            this.resultChart.LocationFloat = new PointFloat(0F, 28F);
            this.resultChart.Name = StringLookup.Get(23003);
            resultSeries.ArgumentDataMember = StringLookup.Get(23020);
            resultSeries.DataFilters.ClearAndAddRange(new DataFilter[] {
            new XRDataFilter(StringLookup.Get(23153), StringLookup.Get(86939), DataFilterCondition.NotEqual, -1m)});
            resultSeries.LabelsVisibility = DefaultBoolean.False;
            resultSeries.Name = StringLookup.Get(23136);
            resultSeries.ValueDataMembersSerializable = StringLookup.Get(23153);
            lineSeriesView.LineMarkerOptions.BorderColor = Color.Black;
            lineSeriesView.LineMarkerOptions.BorderVisible = false;
            lineSeriesView.LineMarkerOptions.Color = Color.Black;
            lineSeriesView.LineMarkerOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            lineSeriesView.LineMarkerOptions.Size = 7;
            lineSeriesView.LineStyle.Thickness = 1;
            lineSeriesView.MarkerVisibility = DefaultBoolean.True;
            resultSeries.View = lineSeriesView;
            this.resultChart.SeriesSerializable = new Series[] {
            resultSeries};
            this.resultChart.SeriesTemplate.ArgumentDataMember = StringLookup.Get(23020);
            this.resultChart.SeriesTemplate.ValueDataMembersSerializable = StringLookup.Get(23153);
            this.resultChart.SizeF = new SizeF(358.3333F, 200F);
            this.resultChart.CustomDrawSeriesPoint += new CustomDrawSeriesPointEventHandler(this.SAL_CUM_CUMMULATIVERESULT_CustomDrawSeriesPoint);
            // 
            // topMarginBand
            // 
            this.topMarginBand.Controls.AddRange(new XRControl[] {
            this.lblTopHeading,
            this.lblTopNote,
            this.lblTopBinding,
            this.lblTopTitle});
            this.topMarginBand.HeightF = 129.875F;
            this.topMarginBand.Name = StringLookup.Get(5822);
            this.topMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblTopHeading
            // 
            this.lblTopHeading.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646))});
            this.lblTopHeading.Font = new DXFont(StringLookup.Get(10242), 16F, DXFontStyle.Bold);
            this.lblTopHeading.LocationFloat = new PointFloat(3.999996F, 47.4583F);
            this.lblTopHeading.Multiline = true;
            this.lblTopHeading.Name = StringLookup.Get(31673);
            this.lblTopHeading.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTopHeading.SizeF = new SizeF(504.5001F, 51.12498F);
            this.lblTopHeading.StylePriority.UseFont = false;
            this.lblTopHeading.StylePriority.UseTextAlignment = false;
            this.lblTopHeading.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // lblTopNote
            // 
            this.lblTopNote.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lblTopNote.ForeColor = Color.Black;
            this.lblTopNote.LocationFloat = new PointFloat(3.999996F, 113.7917F);
            this.lblTopNote.Name = StringLookup.Get(5941);
            this.lblTopNote.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTopNote.SizeF = new SizeF(347.3056F, 13.54166F);
            this.lblTopNote.StylePriority.UseFont = false;
            this.lblTopNote.StylePriority.UseForeColor = false;
            this.lblTopNote.StylePriority.UseTextAlignment = false;
            this.lblTopNote.Text = StringLookup.Get(5960);
            this.lblTopNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblTopBinding
            // 
            this.lblTopBinding.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066))});
            this.lblTopBinding.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lblTopBinding.ForeColor = Color.Black;
            this.lblTopBinding.LocationFloat = new PointFloat(3.999996F, 98.58331F);
            this.lblTopBinding.Name = StringLookup.Get(6107);
            this.lblTopBinding.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTopBinding.SizeF = new SizeF(347.3056F, 15.20834F);
            this.lblTopBinding.StylePriority.UseFont = false;
            this.lblTopBinding.StylePriority.UseForeColor = false;
            this.lblTopBinding.StylePriority.UseTextAlignment = false;
            this.lblTopBinding.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new DXFont(StringLookup.Get(5930), 16F, DXFontStyle.Bold);
            this.lblTopTitle.LocationFloat = new PointFloat(539.8473F, 81.62502F);
            this.lblTopTitle.Name = StringLookup.Get(6314);
            this.lblTopTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTopTitle.SizeF = new SizeF(257.1528F, 38.24998F);
            this.lblTopTitle.StylePriority.UseFont = false;
            this.lblTopTitle.StylePriority.UseTextAlignment = false;
            this.lblTopTitle.Text = StringLookup.Get(23204);
            this.lblTopTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // firstParameter
            // 
            this.firstParameter.Description = StringLookup.Get(2347);
            this.firstParameter.Name = StringLookup.Get(2347);
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new XRControl[] {
            this.legendTable,
            this.pageInfoRight,
            this.pageInfoCenter,
            this.lblBottomBinding});
            this.bottomMarginBand.HeightF = 74.95829F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // legendTable
            // 
            this.legendTable.BorderColor = Color.Transparent;
            this.legendTable.BorderWidth = 0F;
            this.legendTable.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.legendTable.LocationFloat = new PointFloat(4.000092F, 1.500003F);
            this.legendTable.Name = StringLookup.Get(7650);
            this.legendTable.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.legendTable.Rows.AddRange(new XRTableRow[] {
            this.legendRow});
            this.legendTable.SizeF = new SizeF(432.4167F, 25F);
            this.legendTable.StylePriority.UseBorderColor = false;
            this.legendTable.StylePriority.UseBorderWidth = false;
            this.legendTable.StylePriority.UseFont = false;
            this.legendTable.StylePriority.UsePadding = false;
            this.legendTable.StylePriority.UseTextAlignment = false;
            this.legendTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // legendRow
            // 
            this.legendRow.Cells.AddRange(new XRTableCell[] {
            this.captionCell,
            this.orangeFlagCell1,
            this.orangeTextCell1,
            this.orangeFlagCell2,
            this.orangeTextCell2,
            this.blueFlagCell,
            this.blueTextCell,
            this.redFlagCell1,
            this.redTextCell1,
            this.redFlagCell2,
            this.redTextCell2});
            this.legendRow.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.legendRow.Name = StringLookup.Get(7667);
            this.legendRow.StylePriority.UseFont = false;
            this.legendRow.Weight = 1D;
            // 
            // captionCell
            // 
            this.captionCell.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.captionCell.Multiline = true;
            this.captionCell.Name = StringLookup.Get(7690);
            this.captionCell.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.captionCell.StylePriority.UseFont = false;
            this.captionCell.Text = StringLookup.Get(23241);
            this.captionCell.Weight = 1.642255627737727D;
            // 
            // orangeFlagCell1
            // 
            this.orangeFlagCell1.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.orangeFlagCell1.ForeColor = Color.FromArgb(255, 128, 64);
            this.orangeFlagCell1.Multiline = true;
            this.orangeFlagCell1.Name = StringLookup.Get(7724);
            this.orangeFlagCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.orangeFlagCell1.StylePriority.UseFont = false;
            this.orangeFlagCell1.StylePriority.UseForeColor = false;
            this.orangeFlagCell1.Text = StringLookup.Get(22761);
            this.orangeFlagCell1.Weight = 0.3051317518878518D;
            // 
            // orangeTextCell1
            // 
            this.orangeTextCell1.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.orangeTextCell1.Multiline = true;
            this.orangeTextCell1.Name = StringLookup.Get(7762);
            this.orangeTextCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.orangeTextCell1.StylePriority.UseFont = false;
            this.orangeTextCell1.Text = StringLookup.Get(23254);
            this.orangeTextCell1.Weight = 0.6711979961703894D;
            // 
            // orangeFlagCell2
            // 
            this.orangeFlagCell2.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.orangeFlagCell2.ForeColor = Color.FromArgb(255, 128, 64);
            this.orangeFlagCell2.Multiline = true;
            this.orangeFlagCell2.Name = StringLookup.Get(7796);
            this.orangeFlagCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.orangeFlagCell2.StylePriority.UseFont = false;
            this.orangeFlagCell2.StylePriority.UseForeColor = false;
            this.orangeFlagCell2.StylePriority.UsePadding = false;
            this.orangeFlagCell2.Text = StringLookup.Get(22764);
            this.orangeFlagCell2.Weight = 0.40684236622606224D;
            // 
            // orangeTextCell2
            // 
            this.orangeTextCell2.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.orangeTextCell2.Multiline = true;
            this.orangeTextCell2.Name = StringLookup.Get(7830);
            this.orangeTextCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.orangeTextCell2.StylePriority.UseFont = false;
            this.orangeTextCell2.StylePriority.UsePadding = false;
            this.orangeTextCell2.Text = StringLookup.Get(23263);
            this.orangeTextCell2.Weight = 1.423640014394477D;
            // 
            // blueFlagCell
            // 
            this.blueFlagCell.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.blueFlagCell.ForeColor = Color.Blue;
            this.blueFlagCell.Multiline = true;
            this.blueFlagCell.Name = StringLookup.Get(7914);
            this.blueFlagCell.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.blueFlagCell.StylePriority.UseFont = false;
            this.blueFlagCell.StylePriority.UseForeColor = false;
            this.blueFlagCell.StylePriority.UsePadding = false;
            this.blueFlagCell.Text = StringLookup.Get(23290);
            this.blueFlagCell.Weight = 0.30513175967882694D;
            // 
            // blueTextCell
            // 
            this.blueTextCell.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.blueTextCell.Multiline = true;
            this.blueTextCell.Name = StringLookup.Get(7972);
            this.blueTextCell.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.blueTextCell.StylePriority.UseFont = false;
            this.blueTextCell.StylePriority.UsePadding = false;
            this.blueTextCell.Text = StringLookup.Get(23293);
            this.blueTextCell.Weight = 1.0167976076052907D;
            // 
            // redFlagCell1
            // 
            this.redFlagCell1.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.redFlagCell1.ForeColor = Color.Red;
            this.redFlagCell1.Multiline = true;
            this.redFlagCell1.Name = StringLookup.Get(8026);
            this.redFlagCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.redFlagCell1.StylePriority.UseFont = false;
            this.redFlagCell1.StylePriority.UseForeColor = false;
            this.redFlagCell1.StylePriority.UsePadding = false;
            this.redFlagCell1.Text = StringLookup.Get(22769);
            this.redFlagCell1.Weight = 0.2699643060759356D;
            // 
            // redTextCell1
            // 
            this.redTextCell1.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.redTextCell1.Multiline = true;
            this.redTextCell1.Name = StringLookup.Get(8076);
            this.redTextCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.redTextCell1.StylePriority.UseFont = false;
            this.redTextCell1.StylePriority.UsePadding = false;
            this.redTextCell1.Text = StringLookup.Get(23308);
            this.redTextCell1.Weight = 0.8886917759340647D;
            // 
            // redFlagCell2
            // 
            this.redFlagCell2.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.redFlagCell2.ForeColor = Color.Red;
            this.redFlagCell2.Multiline = true;
            this.redFlagCell2.Name = StringLookup.Get(8144);
            this.redFlagCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.redFlagCell2.StylePriority.UseFont = false;
            this.redFlagCell2.StylePriority.UseForeColor = false;
            this.redFlagCell2.StylePriority.UsePadding = false;
            this.redFlagCell2.Text = StringLookup.Get(22772);
            this.redFlagCell2.Weight = 0.5129118138459203D;
            // 
            // redTextCell2
            // 
            this.redTextCell2.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.redTextCell2.Multiline = true;
            this.redTextCell2.Name = StringLookup.Get(11732);
            this.redTextCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.redTextCell2.StylePriority.UseFont = false;
            this.redTextCell2.StylePriority.UsePadding = false;
            this.redTextCell2.Text = StringLookup.Get(23319);
            this.redTextCell2.Weight = 1.7987525831609745D;
            // 
            // pageInfoRight
            // 
            this.pageInfoRight.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoRight.LocationFloat = new PointFloat(653.2083F, 33.49997F);
            this.pageInfoRight.Name = StringLookup.Get(6405);
            this.pageInfoRight.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoRight.SizeF = new SizeF(143.7915F, 18.83335F);
            this.pageInfoRight.StylePriority.UseFont = false;
            this.pageInfoRight.StylePriority.UseTextAlignment = false;
            this.pageInfoRight.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfoRight.TextFormatString = StringLookup.Get(6428);
            // 
            // pageInfoCenter
            // 
            this.pageInfoCenter.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.pageInfoCenter.LocationFloat = new PointFloat(315.7083F, 29.5F);
            this.pageInfoCenter.Name = StringLookup.Get(6459);
            this.pageInfoCenter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoCenter.PageInfo = PageInfo.DateTime;
            this.pageInfoCenter.SizeF = new SizeF(155.2083F, 22.83331F);
            this.pageInfoCenter.StylePriority.UseFont = false;
            this.pageInfoCenter.StylePriority.UseTextAlignment = false;
            this.pageInfoCenter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoCenter.TextFormatString = StringLookup.Get(6482);
            // 
            // lblBottomBinding
            // 
            this.lblBottomBinding.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539))});
            this.lblBottomBinding.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.lblBottomBinding.ForeColor = Color.Black;
            this.lblBottomBinding.LocationFloat = new PointFloat(0F, 29.5F);
            this.lblBottomBinding.Name = StringLookup.Get(6572);
            this.lblBottomBinding.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblBottomBinding.SizeF = new SizeF(187.5F, 22.83331F);
            this.lblBottomBinding.StylePriority.UseBackColor = false;
            this.lblBottomBinding.StylePriority.UseFont = false;
            this.lblBottomBinding.StylePriority.UseForeColor = false;
            this.lblBottomBinding.StylePriority.UseTextAlignment = false;
            this.lblBottomBinding.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // fourthParameter
            // 
            this.fourthParameter.Description = StringLookup.Get(2380);
            this.fourthParameter.Name = StringLookup.Get(2380);
            // 
            // secondParameter
            // 
            this.secondParameter.Description = StringLookup.Get(2373);
            this.secondParameter.Name = StringLookup.Get(2373);
            // 
            // thirdParameter
            // 
            this.thirdParameter.Description = StringLookup.Get(2362);
            this.thirdParameter.Name = StringLookup.Get(2362);
            // 
            // groupHeaderOuter
            // 
            this.groupHeaderOuter.Controls.AddRange(new XRControl[] {
            this.lblOuterLine4,
            this.lblOuterTitle,
            this.lblOuterSubtitle,
            this.lblOuterLine3});
            this.groupHeaderOuter.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending)});
            this.groupHeaderOuter.HeightF = 88.20839F;
            this.groupHeaderOuter.Level = 2;
            this.groupHeaderOuter.Name = StringLookup.Get(23348);
            this.groupHeaderOuter.PageBreak = PageBreak.AfterBand;
            this.groupHeaderOuter.RepeatEveryPage = true;
            // 
            // lblOuterLine4
            // 
            this.lblOuterLine4.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.lblOuterLine4.LocationFloat = new PointFloat(363.6253F, 65.99998F);
            this.lblOuterLine4.Name = StringLookup.Get(6654);
            this.lblOuterLine4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOuterLine4.SizeF = new SizeF(433.3747F, 18F);
            this.lblOuterLine4.StylePriority.UseFont = false;
            this.lblOuterLine4.StylePriority.UseTextAlignment = false;
            this.lblOuterLine4.Text = StringLookup.Get(6673);
            this.lblOuterLine4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // lblOuterTitle
            // 
            this.lblOuterTitle.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lblOuterTitle.LocationFloat = new PointFloat(363.6253F, 2.000014F);
            this.lblOuterTitle.Name = StringLookup.Get(6710);
            this.lblOuterTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOuterTitle.SizeF = new SizeF(433.3747F, 23F);
            this.lblOuterTitle.StylePriority.UseFont = false;
            this.lblOuterTitle.StylePriority.UseTextAlignment = false;
            this.lblOuterTitle.Text = StringLookup.Get(6727);
            this.lblOuterTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // lblOuterSubtitle
            // 
            this.lblOuterSubtitle.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Italic);
            this.lblOuterSubtitle.LocationFloat = new PointFloat(363.6253F, 25F);
            this.lblOuterSubtitle.Name = StringLookup.Get(6778);
            this.lblOuterSubtitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOuterSubtitle.SizeF = new SizeF(433.3747F, 23F);
            this.lblOuterSubtitle.StylePriority.UseFont = false;
            this.lblOuterSubtitle.StylePriority.UseTextAlignment = false;
            this.lblOuterSubtitle.Text = StringLookup.Get(6795);
            this.lblOuterSubtitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // lblOuterLine3
            // 
            this.lblOuterLine3.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.lblOuterLine3.LocationFloat = new PointFloat(363.6253F, 48F);
            this.lblOuterLine3.Name = StringLookup.Get(6822);
            this.lblOuterLine3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOuterLine3.SizeF = new SizeF(433.3747F, 18F);
            this.lblOuterLine3.StylePriority.UseFont = false;
            this.lblOuterLine3.StylePriority.UseTextAlignment = false;
            this.lblOuterLine3.Text = StringLookup.Get(6839);
            this.lblOuterLine3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // groupHeaderMiddle
            // 
            this.groupHeaderMiddle.Controls.AddRange(new XRControl[] {
            this.lblMiddleValue,
            this.lblMiddleLine2,
            this.lblMiddleLine3,
            this.lblMiddleCaption});
            this.groupHeaderMiddle.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(6872), XRColumnSortOrder.Ascending)});
            this.groupHeaderMiddle.HeightF = 61.08329F;
            this.groupHeaderMiddle.Level = 1;
            this.groupHeaderMiddle.Name = StringLookup.Get(23383);
            this.groupHeaderMiddle.RepeatEveryPage = true;
            // 
            // lblMiddleValue
            // 
            this.lblMiddleValue.Font = new DXFont(StringLookup.Get(5930), 11F, DXFontStyle.Bold);
            this.lblMiddleValue.LocationFloat = new PointFloat(61.29163F, 0F);
            this.lblMiddleValue.Name = StringLookup.Get(6922);
            this.lblMiddleValue.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblMiddleValue.SizeF = new SizeF(308.7639F, 23F);
            this.lblMiddleValue.StylePriority.UseFont = false;
            this.lblMiddleValue.StylePriority.UseTextAlignment = false;
            this.lblMiddleValue.Text = StringLookup.Get(6939);
            this.lblMiddleValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblMiddleLine2
            // 
            this.lblMiddleLine2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.lblMiddleLine2.LocationFloat = new PointFloat(3.999964F, 22.99995F);
            this.lblMiddleLine2.Name = StringLookup.Get(7016);
            this.lblMiddleLine2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblMiddleLine2.SizeF = new SizeF(366.0556F, 18F);
            this.lblMiddleLine2.StylePriority.UseFont = false;
            this.lblMiddleLine2.StylePriority.UseTextAlignment = false;
            this.lblMiddleLine2.Text = StringLookup.Get(7033);
            this.lblMiddleLine2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblMiddleLine3
            // 
            this.lblMiddleLine3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.lblMiddleLine3.LocationFloat = new PointFloat(4.000028F, 40.99995F);
            this.lblMiddleLine3.Name = StringLookup.Get(7142);
            this.lblMiddleLine3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblMiddleLine3.SizeF = new SizeF(366.0555F, 18F);
            this.lblMiddleLine3.StylePriority.UseFont = false;
            this.lblMiddleLine3.StylePriority.UseTextAlignment = false;
            this.lblMiddleLine3.Text = StringLookup.Get(7159);
            this.lblMiddleLine3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblMiddleCaption
            // 
            this.lblMiddleCaption.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.lblMiddleCaption.LocationFloat = new PointFloat(3.999964F, 0F);
            this.lblMiddleCaption.Name = StringLookup.Get(7262);
            this.lblMiddleCaption.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblMiddleCaption.SizeF = new SizeF(57.29166F, 23F);
            this.lblMiddleCaption.StylePriority.UseFont = false;
            this.lblMiddleCaption.StylePriority.UseTextAlignment = false;
            this.lblMiddleCaption.Text = StringLookup.Get(7279);
            this.lblMiddleCaption.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // groupHeaderInner
            // 
            this.groupHeaderInner.Expanded = false;
            this.groupHeaderInner.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(23497), XRColumnSortOrder.Ascending)});
            this.groupHeaderInner.HeightF = 0F;
            this.groupHeaderInner.Name = StringLookup.Get(23526);
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(CummulativeResultViewModel);
            this.objectDataSource.Name = StringLookup.Get(23557);
            // 
            // pivotGridField
            // 
            this.pivotGridField.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridField.AreaIndex = 1;
            this.pivotGridField.Name = StringLookup.Get(23612);
            // 
            // hiddenParameter
            // 
            this.hiddenParameter.Name = StringLookup.Get(2424);
            this.hiddenParameter.Visible = false;
            // 
            // CummulativeDetailedResultFax
            // 
            this.Bands.AddRange(new Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderOuter,
            this.groupHeaderMiddle,
            this.groupHeaderInner});
            this.ComponentStorage.AddRange(new IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Margins = new DXMargins(27F, 26F, 130F, 75F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.firstParameter,
            this.secondParameter,
            this.thirdParameter,
            this.fourthParameter,
            this.hiddenParameter});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(14244);
            this.BeforePrint += new BeforePrintEventHandler(this.XRControl_BeforePrint);
            ((ISupportInitialize)xyDiagram).EndInit();
            ((ISupportInitialize)lineSeriesView).EndInit();
            ((ISupportInitialize)resultSeries).EndInit();
            ((ISupportInitialize)this.resultChart).EndInit();
            ((ISupportInitialize)this.legendTable).EndInit();
            ((ISupportInitialize)this.objectDataSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
