/*
 * Builds a report that prints QC results as a line chart and a table, one detail row per result.
 * The top margin holds a logo, a title and lab-name labels. The chart plots Result against Date.
 * The constructor stores optional limit lines and axis bounds. The chart's BeforePrint handler
 * then puts those lines on the Y axis and fits the axis range to them. SetLogo reads the alignment
 * parameter when it is called, so a value set afterwards does not move an image already placed.
 */
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Report for one QC lot: a chart of results against date with limit lines, then a table of the
    /// same results.
    /// </summary>
    public class QCLotChartReport : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Null unless the constructor received a ConstantLineCollection. The same collection is
        /// re-read on every print pass.
        /// </summary>
        private readonly ConstantLineCollection lines;
        /// <summary>
        /// NaN means "not passed". Because the fields are readonly, only the constructor can
        /// replace these defaults.
        /// </summary>
        private readonly float min = float.NaN;
        private readonly float max = float.NaN;

        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private ObjectDataSource objectDataSource1;
        private XRPictureBox picLogo;
        private XRLabel lblHeaderInfo;
        private XRLabel lblHeaderNote;
        /// <summary>
        /// Its value feeds lblHeaderInfo's text. When it is null or empty, the expression bindings
        /// hide both header labels.
        /// </summary>
        private Parameter paramLabName;
        private Parameter paramLotNumber;
        private Parameter paramTestName;
        private Parameter paramInstrumentName;
        private GroupHeaderBand ghChart;
        private XRChart xrChart1;
        private GroupHeaderBand ghColumnHeaders;
        private GroupHeaderBand ghSubTitle;
        private XRTable tblHeader;
        private XRTableRow rowHeader;
        private XRTableCell hdrDate;
        private XRTableCell hdrLevel;
        private XRTableCell hdrResult;
        private XRTableCell hdrMean;
        private XRTableCell hdrSD;
        private XRTableCell hdrComment;
        private XRTable tblDetail;
        private XRTableRow rowDetail;
        private XRTableCell cellDate;
        private XRTableCell cellLevel;
        private XRTableCell cellResult;
        private XRTableCell cellMean;
        private XRTableCell cellSD;
        private XRTableCell cellComment;
        private XRLabel lblSubTitle;
        private XRLabel lblTitle;
        /// <summary>
        /// Hidden parameter whose default value is the text "0". SetLogo compares this value
        /// against the alignment enum values written as integer text.
        /// </summary>
        private Parameter paramImageAlignment;

        /// <summary>
        /// QC Lot Chart with flexible parameters:
        /// - lines: each line has numbers as Axis Values. Required.
        /// - min: min axis value to be displayed. Optional.
        /// - max: max axis value to be displayed. Optional.
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public QCLotChartReport(object lines = null, object min = null, object max = null)
        {
            InitializeComponent();

            // Any other type, including null, leaves lines null, and the chart handler then
            // returns early, so no limit lines are drawn and the axis range is left as it is.
            if (lines is ConstantLineCollection collection)
            {
                this.lines = collection;
            }

            if (min != null)
            {
                // Convert.ToSingle throws if min cannot be converted to a number.
                float xx = Convert.ToSingle(min);
                // Any IConvertible numeric value works here. For example, an int 40 becomes 40f.
                this.min = xx;
            }

            if (max != null)
            {
                float yy = Convert.ToSingle(max);
                this.max = yy;
            }
        }

        /// <summary>
        /// set the Logo image
        /// </summary>
        /// <param name="image"></param>
        public void SetLogo(DXImage image)
        {
            picLogo.Image = image;
            // The parameter holds the alignment as the enum's integer text; any value other than
            // TopLeft or TopRight falls back to Default.
            var imageAlign = this.Parameters[ParameterNames.TITLEIMAGEALIGTNAMENT]?.Value?.ToString();
            // The comparison is between strings, so a value stored as, say, "1.0" matches neither
            // branch and falls back to Default.
            picLogo.ImageAlignment = imageAlign == ((int)ImageAlignment.TopLeft).ToString() ? ImageAlignment.TopLeft : imageAlign == ((int)ImageAlignment.TopRight).ToString() ? ImageAlignment.TopRight : ImageAlignment.Default;
        }

        private void xrChart1_BeforePrint(object sender, CancelEventArgs e)
        {
            List<float> values = new List<float>();

            //ensures that DateTime axis doesn't combine points even with big data volumes
            if (!(xrChart1.Diagram is XYDiagram diagram) || !(this.lines is ConstantLineCollection)) return;
            diagram.AxisX.DateTimeScaleOptions.AggregateFunction = DevExpress.XtraCharts.AggregateFunction.None;
            // Clearing first keeps lines from an earlier print pass from being added a second
            // time.
            diagram.AxisY.ConstantLines.Clear();

            foreach (var line in this.lines)
            {
                // The cast throws InvalidCastException if the collection holds anything but
                // ConstantLine items.
                diagram.AxisY.ConstantLines.Add(line);
                // For example, lines at 90 and 110 with min 80 give a range of 80 to 110. With min
                // 95 instead, the range stays 90 to 110.
                float v = Convert.ToSingle(line.AxisValue);
                values.Add(v);
            }
            // min and max are added only when they were passed; an unset one stays NaN and is left
            // out of the range.
            if (!float.IsNaN(min)) values.Add(min);
            if (!float.IsNaN(max)) values.Add(max);
            // The whole range spans every constant line plus min and max, so no limit line falls
            // outside the visible axis; a value beyond the lines widens the range, one inside them
            // has no effect.
            diagram.AxisY.WholeRange.SetMinMaxValues(values.Min(), values.Max());

        }

        /// <summary>
        /// components owns objectDataSource1, which was created with it, so disposing the container
        /// releases the data source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group header with the highest Level prints outermost. With these levels, the
        /// subtitle (Level 2) comes first, then the chart (Level 1), then the column headers (Level
        /// 0) above the detail rows. The tblHeader and tblDetail cells use the same weights in the
        /// same order, so the header columns line up with the data columns.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            XYDiagram xyDiagram1 = new XYDiagram();
            SecondaryAxisY secondaryAxisY1 = new SecondaryAxisY();
            Series series1 = new Series();
            PointSeriesLabel pointSeriesLabel1 = new PointSeriesLabel();
            LineSeriesView lineSeriesView1 = new LineSeriesView();
            TopMargin = new TopMarginBand();
            lblTitle = new XRLabel();
            picLogo = new XRPictureBox();
            lblHeaderInfo = new XRLabel();
            lblHeaderNote = new XRLabel();
            BottomMargin = new BottomMarginBand();
            Detail = new DetailBand();
            tblDetail = new XRTable();
            rowDetail = new XRTableRow();
            cellDate = new XRTableCell();
            cellLevel = new XRTableCell();
            cellResult = new XRTableCell();
            cellMean = new XRTableCell();
            cellSD = new XRTableCell();
            cellComment = new XRTableCell();
            paramLabName = new Parameter();
            paramLotNumber = new Parameter();
            paramTestName = new Parameter();
            paramInstrumentName = new Parameter();
            ghChart = new GroupHeaderBand();
            xrChart1 = new XRChart();
            ghColumnHeaders = new GroupHeaderBand();
            tblHeader = new XRTable();
            rowHeader = new XRTableRow();
            hdrDate = new XRTableCell();
            hdrLevel = new XRTableCell();
            hdrResult = new XRTableCell();
            hdrMean = new XRTableCell();
            hdrSD = new XRTableCell();
            hdrComment = new XRTableCell();
            ghSubTitle = new GroupHeaderBand();
            lblSubTitle = new XRLabel();
            objectDataSource1 = new ObjectDataSource(components);
            paramImageAlignment = new Parameter();
            ((ISupportInitialize)tblDetail).BeginInit();
            ((ISupportInitialize)xrChart1).BeginInit();
            ((ISupportInitialize)xyDiagram1).BeginInit();
            ((ISupportInitialize)secondaryAxisY1).BeginInit();
            ((ISupportInitialize)series1).BeginInit();
            ((ISupportInitialize)pointSeriesLabel1).BeginInit();
            ((ISupportInitialize)lineSeriesView1).BeginInit();
            ((ISupportInitialize)tblHeader).BeginInit();
            ((ISupportInitialize)objectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();

            // TopMargin
            TopMargin.Controls.AddRange(new XRControl[] { lblTitle, picLogo, lblHeaderInfo, lblHeaderNote });
            TopMargin.HeightF = 111.875f;
            TopMargin.Name = "TopMargin";

            // lblTitle
            lblTitle.BorderWidth = 0f;
            lblTitle.Font = new DXFont("Arial", 24f, DXFontStyle.Bold);
            lblTitle.LocationFloat = new PointFloat(422.5835f, 46.45837f);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            lblTitle.SizeF = new SizeF(374.4166f, 39.99999f);
            lblTitle.StylePriority.UseBorderWidth = false;
            lblTitle.StylePriority.UseFont = false;
            lblTitle.StylePriority.UseTextAlignment = false;
            lblTitle.Text = "QC Lot Chart";
            lblTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

            // picLogo
            picLogo.Borders = BorderSide.None;
            picLogo.LocationFloat = new PointFloat(1.039521f, 21.20839f);
            picLogo.Name = "picLogo";
            picLogo.SizeF = new SizeF(370.0556f, 50f);
            picLogo.Sizing = ImageSizeMode.Squeeze;
            picLogo.StylePriority.UseBorders = false;

            // lblHeaderInfo
            lblHeaderInfo.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding("BeforePrint", "Text", "?LabName"),
                new ExpressionBinding("BeforePrint", "Visible", "!IsNullOrEmpty(?LabName)")
            });
            lblHeaderInfo.Font = new DXFont("Arial", 7f, DXFontStyle.Bold | DXFontStyle.Italic);
            lblHeaderInfo.ForeColor = Color.SteelBlue;
            lblHeaderInfo.LocationFloat = new PointFloat(5.039533f, 71.25003f);
            lblHeaderInfo.Name = "lblHeaderInfo";
            lblHeaderInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            lblHeaderInfo.SizeF = new SizeF(347.3056f, 15.20834f);
            lblHeaderInfo.StylePriority.UseFont = false;
            lblHeaderInfo.StylePriority.UseForeColor = false;
            lblHeaderInfo.StylePriority.UseTextAlignment = false;
            lblHeaderInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            // lblHeaderNote
            lblHeaderNote.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding("BeforePrint", "Visible", "!IsNullOrEmpty(?LabName)")
            });
            lblHeaderNote.Font = new DXFont("Arial", 7f, DXFontStyle.Bold | DXFontStyle.Italic);
            lblHeaderNote.ForeColor = Color.SteelBlue;
            lblHeaderNote.LocationFloat = new PointFloat(5.039533f, 86.45834f);
            lblHeaderNote.Name = "lblHeaderNote";
            lblHeaderNote.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            lblHeaderNote.SizeF = new SizeF(347.3056f, 13.54166f);
            lblHeaderNote.StylePriority.UseFont = false;
            lblHeaderNote.StylePriority.UseForeColor = false;
            lblHeaderNote.StylePriority.UseTextAlignment = false;
            lblHeaderNote.Text = "Quality Control";
            lblHeaderNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            // BottomMargin
            BottomMargin.Name = "BottomMargin";

            // Detail
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            Detail.HeightF = 23.95833f;
            Detail.Name = "Detail";

            // tblDetail
            tblDetail.BackColor = Color.Transparent;
            tblDetail.Font = new DXFont("Arial", 9f, DXFontStyle.Bold);
            tblDetail.LocationFloat = new PointFloat(1.000092f, 0f);
            tblDetail.Name = "tblDetail";
            tblDetail.Padding = new PaddingInfo(3, 0, 0, 0, 100f);
            tblDetail.Rows.AddRange(new XRTableRow[] { rowDetail });
            tblDetail.SizeF = new SizeF(795.9999f, 20f);
            tblDetail.StylePriority.UseBackColor = false;
            tblDetail.StylePriority.UseFont = false;
            tblDetail.StylePriority.UsePadding = false;
            tblDetail.StylePriority.UseTextAlignment = false;
            tblDetail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // rowDetail
            rowDetail.Cells.AddRange(new XRTableCell[] { cellDate, cellLevel, cellResult, cellMean, cellSD, cellComment });
            rowDetail.Name = "rowDetail";
            rowDetail.Weight = 1d;

            // cellDate
            cellDate.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Date]") });
            cellDate.Font = new DXFont("Arial", 9f);
            cellDate.Name = "cellDate";
            cellDate.StylePriority.UseFont = false;
            cellDate.Weight = 1.3723999059954273;

            // cellLevel
            cellLevel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Level]") });
            cellLevel.Font = new DXFont("Arial", 9f);
            cellLevel.Name = "cellLevel";
            cellLevel.StylePriority.UseFont = false;
            cellLevel.StylePriority.UseTextAlignment = false;
            cellLevel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cellLevel.Weight = 1.1226422886594472;

            // cellResult
            cellResult.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Result]") });
            cellResult.Font = new DXFont("Arial", 9f);
            cellResult.Name = "cellResult";
            cellResult.Padding = new PaddingInfo(3, 2, 0, 0, 100f);
            cellResult.StylePriority.UseFont = false;
            cellResult.StylePriority.UsePadding = false;
            cellResult.StylePriority.UseTextAlignment = false;
            cellResult.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            cellResult.Weight = 1.731787385402374;

            // cellMean
            cellMean.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Mean]") });
            cellMean.Font = new DXFont("Arial", 9f);
            cellMean.Name = "cellMean";
            cellMean.StylePriority.UseFont = false;
            cellMean.StylePriority.UseTextAlignment = false;
            cellMean.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cellMean.Weight = 1.3092288276341983;

            // cellSD
            cellSD.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[SD]") });
            cellSD.Font = new DXFont("Arial", 9f);
            cellSD.Name = "cellSD";
            cellSD.StylePriority.UseFont = false;
            cellSD.StylePriority.UseTextAlignment = false;
            cellSD.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cellSD.Weight = 1.343441495714012;

            // cellComment
            cellComment.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Comment]") });
            cellComment.Font = new DXFont("Arial", 9f);
            cellComment.Multiline = true;
            cellComment.Name = "cellComment";
            cellComment.StylePriority.UseFont = false;
            cellComment.StylePriority.UseTextAlignment = false;
            cellComment.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cellComment.Weight = 1.343441495714012;

            // report parameters
            paramLabName.Description = "LabName";
            paramLabName.Name = "LabName";
            paramLabName.Visible = false;
            paramLotNumber.AllowNull = true;
            paramLotNumber.Description = "LotNumber";
            paramLotNumber.Name = "LotNumber";
            paramLotNumber.Visible = false;
            paramTestName.AllowNull = true;
            paramTestName.Description = "TestName";
            paramTestName.Name = "TestName";
            paramTestName.Visible = false;
            paramInstrumentName.AllowNull = true;
            paramInstrumentName.Description = "InstrumentName";
            paramInstrumentName.Name = "InstrumentName";
            paramInstrumentName.Visible = false;

            // ghChart
            ghChart.Controls.AddRange(new XRControl[] { xrChart1 });
            ghChart.HeightF = 361.2501f;
            ghChart.Level = 1;
            ghChart.Name = "ghChart";

            // xrChart1
            xrChart1.AnchorHorizontal = HorizontalAnchorStyles.Right;
            xrChart1.BorderColor = Color.Black;
            xrChart1.Borders = BorderSide.None;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            xyDiagram1.DefaultPane.EnableAxisXScrolling = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisXZooming = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYScrolling = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYZooming = DefaultBoolean.False;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Color = Color.FromArgb(0, 32, 96);
            secondaryAxisY1.InterlacedColor = Color.FromArgb(0, 112, 192);
            secondaryAxisY1.Label.Visible = false;
            secondaryAxisY1.Name = "Secondary AxisY 1";
            secondaryAxisY1.Tickmarks.MinorVisible = false;
            secondaryAxisY1.Tickmarks.Visible = false;
            secondaryAxisY1.Title.Text = "Values";
            secondaryAxisY1.Title.TextColor = Color.FromArgb(0, 112, 192);
            secondaryAxisY1.Title.Visibility = DefaultBoolean.True;
            secondaryAxisY1.Visibility = DefaultBoolean.True;
            secondaryAxisY1.VisibleInPanesSerializable = "-1";
            xyDiagram1.SecondaryAxesY.AddRange(new SecondaryAxisY[] { secondaryAxisY1 });
            xrChart1.Diagram = xyDiagram1;
            xrChart1.Legend.Name = "Default Legend";
            xrChart1.Legend.Visibility = DefaultBoolean.False;
            xrChart1.LocationFloat = new PointFloat(0f, 0f);
            xrChart1.Name = "xrChart1";
            series1.ArgumentDataMember = "Date";
            pointSeriesLabel1.ResolveOverlappingMode = ResolveOverlappingMode.Default;
            series1.Label = pointSeriesLabel1;
            series1.Name = "Series 1";
            series1.ValueDataMembersSerializable = "Result";
            series1.View = lineSeriesView1;
            xrChart1.SeriesSerializable = new Series[] { series1 };
            xrChart1.SizeF = new SizeF(797f, 361.2501f);
            xrChart1.BeforePrint += new BeforePrintEventHandler(xrChart1_BeforePrint);

            // ghColumnHeaders
            ghColumnHeaders.Controls.AddRange(new XRControl[] { tblHeader });
            ghColumnHeaders.HeightF = 20f;
            ghColumnHeaders.Name = "ghColumnHeaders";
            ghColumnHeaders.RepeatEveryPage = true;

            // tblHeader
            tblHeader.BackColor = Color.FromArgb(189, 217, 247);
            tblHeader.Font = new DXFont("Arial", 9f, DXFontStyle.Bold);
            tblHeader.LocationFloat = new PointFloat(1.000092f, 0f);
            tblHeader.Name = "tblHeader";
            tblHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100f);
            tblHeader.Rows.AddRange(new XRTableRow[] { rowHeader });
            tblHeader.SizeF = new SizeF(795.9999f, 20f);
            tblHeader.StylePriority.UseBackColor = false;
            tblHeader.StylePriority.UseFont = false;
            tblHeader.StylePriority.UsePadding = false;
            tblHeader.StylePriority.UseTextAlignment = false;
            tblHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // rowHeader
            rowHeader.Cells.AddRange(new XRTableCell[] { hdrDate, hdrLevel, hdrResult, hdrMean, hdrSD, hdrComment });
            rowHeader.Name = "rowHeader";
            rowHeader.Weight = 1d;

            // hdrDate
            hdrDate.Name = "hdrDate";
            hdrDate.Text = "Date";
            hdrDate.Weight = 1.3723999059954273;

            // hdrLevel
            hdrLevel.Name = "hdrLevel";
            hdrLevel.StylePriority.UseTextAlignment = false;
            hdrLevel.Text = "Level";
            hdrLevel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            hdrLevel.Weight = 1.1226422886594472;

            // hdrResult
            hdrResult.Name = "hdrResult";
            hdrResult.Padding = new PaddingInfo(3, 2, 0, 0, 100f);
            hdrResult.StylePriority.UsePadding = false;
            hdrResult.StylePriority.UseTextAlignment = false;
            hdrResult.Text = "Result";
            hdrResult.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            hdrResult.Weight = 1.731787385402374;

            // hdrMean
            hdrMean.Name = "hdrMean";
            hdrMean.StylePriority.UseTextAlignment = false;
            hdrMean.Text = "Mean";
            hdrMean.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            hdrMean.Weight = 1.3092288276341983;

            // hdrSD
            hdrSD.Name = "hdrSD";
            hdrSD.StylePriority.UseTextAlignment = false;
            hdrSD.Text = "SD";
            hdrSD.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            hdrSD.Weight = 1.343441495714012;

            // hdrComment
            hdrComment.Multiline = true;
            hdrComment.Name = "hdrComment";
            hdrComment.StylePriority.UseTextAlignment = false;
            hdrComment.Text = "Comment";
            hdrComment.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            hdrComment.Weight = 1.343441495714012;

            // ghSubTitle
            ghSubTitle.Controls.AddRange(new XRControl[] { lblSubTitle });
            ghSubTitle.HeightF = 25.62501f;
            ghSubTitle.Level = 2;
            ghSubTitle.Name = "ghSubTitle";

            // lblSubTitle
            lblSubTitle.Font = new DXFont("Arial", 16f);
            lblSubTitle.LocationFloat = new PointFloat(0f, 0f);
            lblSubTitle.Multiline = true;
            lblSubTitle.Name = "lblSubTitle";
            lblSubTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            lblSubTitle.SizeF = new SizeF(725f, 23f);
            lblSubTitle.StylePriority.UseFont = false;
            lblSubTitle.Text = "QC Results";

            // objectDataSource1
            objectDataSource1.DataSource = typeof(QCReportResultDTO);
            objectDataSource1.Name = "objectDataSource1";

            // paramImageAlignment
            paramImageAlignment.Description = "Title image alignment";
            paramImageAlignment.Name = ParameterNames.TITLEIMAGEALIGTNAMENT;
            paramImageAlignment.ValueInfo = "0";
            paramImageAlignment.Visible = false;

            // QCLotChartReport
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail, ghChart, ghColumnHeaders, ghSubTitle });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new DXFont("Arial", 9.75f);
            Margins = new DXMargins(28f, 25f, 112f, 100f);
            Parameters.AddRange(new Parameter[] { paramLabName, paramLotNumber, paramTestName, paramInstrumentName, paramImageAlignment });
            Version = "23.1";

            ((ISupportInitialize)tblDetail).EndInit();
            ((ISupportInitialize)secondaryAxisY1).EndInit();
            ((ISupportInitialize)xyDiagram1).EndInit();
            ((ISupportInitialize)pointSeriesLabel1).EndInit();
            ((ISupportInitialize)lineSeriesView1).EndInit();
            ((ISupportInitialize)series1).EndInit();
            ((ISupportInitialize)xrChart1).EndInit();
            ((ISupportInitialize)tblHeader).EndInit();
            ((ISupportInitialize)objectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
