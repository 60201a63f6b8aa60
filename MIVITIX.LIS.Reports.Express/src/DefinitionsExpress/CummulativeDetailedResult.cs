/*
 * Builds a DevExpress cumulative-results report over CummulativeResultViewModel data, nested by
 * three group header levels, with a heading, a trend line chart and a subreport in each Detail
 * row. The constructor runs InitializeComponent, which creates the controls and wires the two
 * event handlers. When printing starts, the BeforePrint handler flattens every view model's
 * TestResults and gives them to the subreport. While the chart draws, each marker is coloured by
 * matching its flag text against the footer legend strings. SetLogo writes into the top-margin
 * picture box, so it works only after construction.
 */
using System.Linq;
using DevExpress.XtraCharts;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress;

/// <summary>
/// Cumulative result report with per-physician, patient and test grouping, a trend chart per test
/// and a detail subreport. It implements Aoe.ILogoSettable so callers can supply the header logo.
/// </summary>
public class CummulativeDetailedResult : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
{
    /// <summary>
    /// Owns the ObjectDataSource, which is created with this container, so Dispose releases it
    /// through here.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public CummulativeDetailedResult()
    {
        // Must run first: it creates xrPictureBox1 and xrSubreport1 and attaches both event
        // handlers.
        this.InitializeComponent();
    }

    /// <summary>
    /// The image is squeezed to fit the 370 by 50 box in the top margin.
    /// </summary>
    public void SetLogo(DevExpress.Drawing.DXImage image) => this.xrPictureBox1.Image = (System.Drawing.Image)image;

    /// <summary>
    /// Every Detail row's subreport receives this same collection; only its TestName, Fax and Phone
    /// parameter bindings differ from row to row.
    /// </summary>
    private void CummulativeResult_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
        // Exactly one ObjectDataSource must be registered in ComponentStorage. With none,
        // SingleOrDefault gives null and Cast throws; with two or more, SingleOrDefault throws.
        // Items that are not CummulativeResultViewModel throw InvalidCastException.
        var results = ComponentStorage
            .Cast<DevExpress.DataAccess.ObjectBinding.ObjectDataSource>()
            .ToList()
            .SingleOrDefault()
            .Cast<CummulativeResultViewModel>()
            .ToList()
            .SelectMany(t => t.TestResults);

        // The subreport receives the flattened TestResults of every view model. Because SelectMany
        // is lazy, the list is only enumerated when the subreport reads it.
        this.xrSubreport1.ReportSource.DataSource = results;
    }

    /// <summary>
    /// Runs for each plotted point. series1 plots Value against TestIncident and keeps only points
    /// where [TestName] equals the parent row's TestName. For example, a point flagged "H = High"
    /// gets a yellow marker and then returns.
    /// </summary>
    private void xrChart1_CustomDrawSeriesPoint(object sender,
        DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        // Each point's Tag must be a CummulativeTestResultViewModel, or the as-cast yields null
        // and reading FlagShortName throws.
        var flag = (e.SeriesPoint.Tag as CummulativeTestResultViewModel)!.FlagShortName;

        // Matches are exact, case-sensitive strings that must equal the footer legend texts. Any
        // other flag, including null, falls through to blue.
        if (flag is "L = Low" or "H = High")
        {
            // Replaces the black marker colour set on lineSeriesView1.
            e.SeriesDrawOptions.Marker.Color =
                System.Drawing.Color.Yellow;
            e.SeriesDrawOptions.Marker.BorderColor =
                System.Drawing.Color.Yellow;
            // Return so the blue default below does not overwrite the yellow.
            return;
        }

        // The double space after "N =" is part of the legend text and must be kept for the match
        // to succeed.
        if (flag is "N =  Non - Reference" or "N/A = Not Applicable")
        {
            e.SeriesDrawOptions.Marker.Color =
                System.Drawing.Color.Red;
            e.SeriesDrawOptions.Marker.BorderColor =
                System.Drawing.Color.Red;
            return;
        }

        // Also reached for "C = Critical", whose legend cell is blue.
        e.SeriesDrawOptions.Marker.Color =
            System.Drawing.Color.Blue;
        e.SeriesDrawOptions.Marker.BorderColor =
            System.Drawing.Color.Blue;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // components is null until InitializeComponent has run.
        if (disposing && (this.components != null))
        {
            // This also disposes CummulativeResultDataSource, which is registered in components.
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        var xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
        var series1 = new DevExpress.XtraCharts.Series();
        var lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
        Detail = new DevExpress.XtraReports.UI.DetailBand();
        xrLine1 = new DevExpress.XtraReports.UI.XRLine();
        xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
        xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
        xrChart1 = new DevExpress.XtraReports.UI.XRChart();
        TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
        xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
        xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
        xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
        Address = new DevExpress.XtraReports.Parameters.Parameter();
        BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
        xrTable1 = new DevExpress.XtraReports.UI.XRTable();
        xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
        xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
        xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
        xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
        xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
        xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
        Url = new DevExpress.XtraReports.Parameters.Parameter();
        Fax = new DevExpress.XtraReports.Parameters.Parameter();
        Phone = new DevExpress.XtraReports.Parameters.Parameter();
        GroupHeaderClient = new DevExpress.XtraReports.UI.GroupHeaderBand();
        xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
        GroupHeaderPatient = new DevExpress.XtraReports.UI.GroupHeaderBand();
        xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
        xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
        SubBand1 = new DevExpress.XtraReports.UI.SubBand();
        xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
        GroupHeaderTest = new DevExpress.XtraReports.UI.GroupHeaderBand();
        CummulativeResultDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
        xrPivotGridField1 = new DevExpress.XtraReports.UI.PivotGrid.XRPivotGridField();
        ((System.ComponentModel.ISupportInitialize)(xrChart1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(CummulativeResultDataSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        //
        // Detail
        //
        Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine1,
            xrLabel4,
            xrSubreport1,
            xrChart1});
        Detail.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding(
                    "BeforePrint",
                    "Visible",
                    "[IsPanicabel]")});
        Detail.HeightF = 230.2916F;
        Detail.KeepTogether = true;
        Detail.MultiColumn.ColumnCount = 2;
        Detail.Name = "Detail";
        Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        //
        // xrLine1
        //
        xrLine1.BackColor = System.Drawing.Color.Transparent;
        xrLine1.BorderColor = System.Drawing.Color.Transparent;
        xrLine1.BorderWidth = 1F;
        xrLine1.ForeColor = System.Drawing.Color.FromArgb(189, 217, 247);
        xrLine1.LineWidth = 5F;
        xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23F);
        xrLine1.Name = "xrLine1";
        xrLine1.SizeF = new System.Drawing.SizeF(796.9998F, 5F);
        xrLine1.StylePriority.UseBackColor = false;
        xrLine1.StylePriority.UseBorderColor = false;
        xrLine1.StylePriority.UseBorderWidth = false;
        xrLine1.StylePriority.UseForeColor = false;
        //
        // xrLabel4
        //
        xrLabel4.BackColor = System.Drawing.Color.Transparent;
        xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding(
                    "BeforePrint",
                    "Text",
                    "[TestSetDescription] + ', ('+[TestDescription]+')'")});
        xrLabel4.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            12F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        xrLabel4.Name = "xrLabel4";
        xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel4.SizeF = new System.Drawing.SizeF(796.9997F, 23F);
        xrLabel4.StylePriority.UseBackColor = false;
        xrLabel4.StylePriority.UseFont = false;
        xrLabel4.StylePriority.UseTextAlignment = false;
        xrLabel4.Text = "xrLabel4";
        xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // xrSubreport1
        //
        xrSubreport1.LocationFloat = new DevExpress.Utils.PointFloat(383.3333F, 28F);
        xrSubreport1.Name = "xrSubreport1";
        xrSubreport1.ParameterBindings.Add(
            new DevExpress.XtraReports.UI.ParameterBinding(
                "TestName",
                CummulativeResultDataSource,
                "TestName"));
        xrSubreport1.ParameterBindings.Add(
            new DevExpress.XtraReports.UI.ParameterBinding(
                "Fax",
                null,
                "Fax"));
        xrSubreport1.ParameterBindings.Add(
            new DevExpress.XtraReports.UI.ParameterBinding(
                "Phone",
                null,
                "Phone"));
        xrSubreport1.ReportSource = new subCumulativeResult();
        xrSubreport1.SizeF = new System.Drawing.SizeF(413.6664F, 23F);
        //
        // xrChart1
        //
        xrChart1.BorderColor = System.Drawing.Color.Black;
        xrChart1.Borders = DevExpress.XtraPrinting.BorderSide.None;
        xyDiagram1.AxisX.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
        xyDiagram1.AxisX.Label.DXFont = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F);
        xyDiagram1.AxisX.Reverse = true;
        xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
        xyDiagram1.AxisY.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
        xyDiagram1.AxisY.Label.DXFont = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F);
        xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
        xyDiagram1.DefaultPane.BorderVisible = false;
        xyDiagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.False;
        xyDiagram1.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.False;
        xyDiagram1.DefaultPane.EnableAxisYScrolling = DevExpress.Utils.DefaultBoolean.False;
        xyDiagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.False;
        xyDiagram1.DefaultPane.SelectionRectangle.BorderVisible = false;
        xyDiagram1.DefaultPane.StackedBarTotalLabel.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
        xrChart1.Diagram = xyDiagram1;
        xrChart1.Legend.Name = "Default Legend";
        xrChart1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
        xrChart1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 28F);
        xrChart1.Name = "xrChart1";
        series1.ArgumentDataMember = "TestIncident";
        series1.FilterString = "[TestName] == [^.TestName]";
        series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
        series1.Name = "Series 1";
        series1.ValueDataMembersSerializable = "Value";
        lineSeriesView1.LineMarkerOptions.BorderColor = System.Drawing.Color.Black;
        lineSeriesView1.LineMarkerOptions.BorderVisible = false;
        lineSeriesView1.LineMarkerOptions.Color = System.Drawing.Color.Black;
        lineSeriesView1.LineMarkerOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        lineSeriesView1.LineMarkerOptions.Size = 7;
        lineSeriesView1.LineStyle.Thickness = 1;
        lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
        series1.View = lineSeriesView1;
        xrChart1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
        xrChart1.SeriesTemplate.ArgumentDataMember = "TestIncident";
        xrChart1.SeriesTemplate.ValueDataMembersSerializable = "Value";
        xrChart1.SizeF = new System.Drawing.SizeF(358.3333F, 200F);
        xrChart1.CustomDrawSeriesPoint += xrChart1_CustomDrawSeriesPoint;
        //
        // TopMargin
        //
        TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel27,
            xrLabel26,
            xrPictureBox1,
            xrLabel10});
        TopMargin.HeightF = 129.875F;
        TopMargin.Name = "TopMargin";
        TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        //
        // xrLabel27
        //
        xrLabel27.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            7F,
            DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel27.ForeColor = System.Drawing.Color.SteelBlue;
        xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
        xrLabel27.Name = "xrLabel27";
        xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel27.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
        xrLabel27.StylePriority.UseFont = false;
        xrLabel27.StylePriority.UseForeColor = false;
        xrLabel27.StylePriority.UseTextAlignment = false;
        xrLabel27.Text = """
                                                                               (Integrated Clinical Laboratory Networking System)
                                                                               """;
        xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        //
        // xrLabel26
        //
        xrLabel26.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding(
                    "BeforePrint",
                    "Text",
                    "[Name]")});
        xrLabel26.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            7F,
            DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel26.ForeColor = System.Drawing.Color.SteelBlue;
        xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
        xrLabel26.Name = "xrLabel26";
        xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel26.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
        xrLabel26.StylePriority.UseFont = false;
        xrLabel26.StylePriority.UseForeColor = false;
        xrLabel26.StylePriority.UseTextAlignment = false;
        xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        //
        // xrPictureBox1
        //
        xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
        xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
        xrPictureBox1.Name = "xrPictureBox1";
        xrPictureBox1.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
        xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
        xrPictureBox1.StylePriority.UseBorders = false;
        //
        // xrLabel10
        //
        xrLabel10.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            16F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(370.0556F, 81.62502F);
        xrLabel10.Name = "xrLabel10";
        xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel10.SizeF = new System.Drawing.SizeF(426.9444F, 38.24998F);
        xrLabel10.StylePriority.UseFont = false;
        xrLabel10.StylePriority.UseTextAlignment = false;
        xrLabel10.Text = "Cummulative Medical Test Results";
        xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        //
        // Address
        //
        Address.Description = "Address";
        Address.Name = "Address";
        //
        // BottomMargin
        //
        BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrTable1,
            xrPageInfo1,
            xrPageInfo2,
            xrLabel13});
        BottomMargin.HeightF = 74.95829F;
        BottomMargin.Name = "BottomMargin";
        BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        //
        // xrTable1
        //
        xrTable1.BorderColor = System.Drawing.Color.Transparent;
        xrTable1.BorderWidth = 0F;
        xrTable1.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Regular);
        xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(4.000092F, 1.500003F);
        xrTable1.Name = "xrTable1";
        xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            0,
            0,
            0,
            100F);
        xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            xrTableRow1});
        xrTable1.SizeF = new System.Drawing.SizeF(432.4167F, 25F);
        xrTable1.StylePriority.UseBorderColor = false;
        xrTable1.StylePriority.UseBorderWidth = false;
        xrTable1.StylePriority.UseFont = false;
        xrTable1.StylePriority.UsePadding = false;
        xrTable1.StylePriority.UseTextAlignment = false;
        xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // xrTableRow1
        //
        xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            xrTableCell1,
            xrTableCell2,
            xrTableCell3,
            xrTableCell4,
            xrTableCell5,
            xrTableCell6,
            xrTableCell7,
            xrTableCell8,
            xrTableCell9,
            xrTableCell10,
            xrTableCell11});
        xrTableRow1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrTableRow1.Name = "xrTableRow1";
        xrTableRow1.StylePriority.UseFont = false;
        xrTableRow1.Weight = 1D;
        //
        // xrTableCell1
        //
        xrTableCell1.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell1.Multiline = true;
        xrTableCell1.Name = "xrTableCell1";
        xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell1.StylePriority.UseFont = false;
        xrTableCell1.Text = "Flag long names: ";
        xrTableCell1.Weight = 1.642255627737727D;
        //
        // xrTableCell2
        //
        xrTableCell2.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell2.ForeColor = System.Drawing.Color.FromArgb(255, 128, 64);
        xrTableCell2.Multiline = true;
        xrTableCell2.Name = "xrTableCell2";
        xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell2.StylePriority.UseFont = false;
        xrTableCell2.StylePriority.UseForeColor = false;
        xrTableCell2.Text = "L = Low";
        xrTableCell2.Weight = 0.3051317518878518D;
        //
        // xrTableCell3
        //
        xrTableCell3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
        xrTableCell3.Multiline = true;
        xrTableCell3.Name = "xrTableCell3";
        xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell3.StylePriority.UseFont = false;
        xrTableCell3.Text = "Critically low";
        xrTableCell3.Weight = 0.6711979961703894D;
        //
        // xrTableCell4
        //
        xrTableCell4.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell4.ForeColor = System.Drawing.Color.FromArgb(255, 128, 64);
        xrTableCell4.Multiline = true;
        xrTableCell4.Name = "xrTableCell4";
        xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell4.StylePriority.UseFont = false;
        xrTableCell4.StylePriority.UseForeColor = false;
        xrTableCell4.StylePriority.UsePadding = false;
        xrTableCell4.Text = "H = High";
        xrTableCell4.Weight = 0.40684236622606224D;
        //
        // xrTableCell5
        //
        xrTableCell5.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
        xrTableCell5.Multiline = true;
        xrTableCell5.Name = "xrTableCell5";
        xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell5.StylePriority.UseFont = false;
        xrTableCell5.StylePriority.UsePadding = false;
        xrTableCell5.Text = "Critically high";
        xrTableCell5.Weight = 1.423640014394477D;
        //
        // xrTableCell6
        //
        xrTableCell6.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell6.ForeColor = System.Drawing.Color.Blue;
        xrTableCell6.Multiline = true;
        xrTableCell6.Name = "xrTableCell6";
        xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell6.StylePriority.UseFont = false;
        xrTableCell6.StylePriority.UseForeColor = false;
        xrTableCell6.StylePriority.UsePadding = false;
        xrTableCell6.Text = "C = Critical";
        xrTableCell6.Weight = 0.30513175967882694D;
        //
        // xrTableCell7
        //
        xrTableCell7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
        xrTableCell7.Multiline = true;
        xrTableCell7.Name = "xrTableCell7";
        xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell7.StylePriority.UseFont = false;
        xrTableCell7.StylePriority.UsePadding = false;
        xrTableCell7.Text = "Critical result";
        xrTableCell7.Weight = 1.0167976076052907D;
        //
        // xrTableCell8
        //
        xrTableCell8.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell8.ForeColor = System.Drawing.Color.Red;
        xrTableCell8.Multiline = true;
        xrTableCell8.Name = "xrTableCell8";
        xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell8.StylePriority.UseFont = false;
        xrTableCell8.StylePriority.UseForeColor = false;
        xrTableCell8.StylePriority.UsePadding = false;
        xrTableCell8.Text = "N =  Non - Reference";
        xrTableCell8.Weight = 0.2699643060759356D;
        //
        // xrTableCell9
        //
        xrTableCell9.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
        xrTableCell9.Multiline = true;
        xrTableCell9.Name = "xrTableCell9";
        xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell9.StylePriority.UseFont = false;
        xrTableCell9.StylePriority.UsePadding = false;
        xrTableCell9.Text = "Non - reference";
        xrTableCell9.Weight = 0.8886917759340647D;
        //
        // xrTableCell10
        //
        xrTableCell10.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell10.ForeColor = System.Drawing.Color.Red;
        xrTableCell10.Multiline = true;
        xrTableCell10.Name = "xrTableCell10";
        xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell10.StylePriority.UseFont = false;
        xrTableCell10.StylePriority.UseForeColor = false;
        xrTableCell10.StylePriority.UsePadding = false;
        xrTableCell10.Text = "N/A = Not Applicable";
        xrTableCell10.Weight = 0.5129118138459203D;
        //
        // xrTableCell11
        //
        xrTableCell11.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
        xrTableCell11.Multiline = true;
        xrTableCell11.Name = "xrTableCell11";
        xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrTableCell11.StylePriority.UseFont = false;
        xrTableCell11.StylePriority.UsePadding = false;
        xrTableCell11.Text = "analytes/ test did not run.";
        xrTableCell11.Weight = 1.7987525831609745D;
        //
        // xrPageInfo1
        //
        xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
        xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(653.2083F, 33.49997F);
        xrPageInfo1.Name = "xrPageInfo1";
        xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrPageInfo1.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
        xrPageInfo1.StylePriority.UseFont = false;
        xrPageInfo1.StylePriority.UseTextAlignment = false;
        xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        xrPageInfo1.TextFormatString = "{0:MMM dd, yyyy}";
        //
        // xrPageInfo2
        //
        xrPageInfo2.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            9.75F);
        xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 29.5F);
        xrPageInfo2.Name = "xrPageInfo2";
        xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
        xrPageInfo2.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
        xrPageInfo2.StylePriority.UseFont = false;
        xrPageInfo2.StylePriority.UseTextAlignment = false;
        xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        xrPageInfo2.TextFormatString = "Page {0} of {1}";
        //
        // xrLabel13
        //
        xrLabel13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding(
                    "BeforePrint",
                    "Text",
                    "[LabAddress]")});
        xrLabel13.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            8F);
        xrLabel13.ForeColor = System.Drawing.Color.SteelBlue;
        xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 29.5F);
        xrLabel13.Name = "xrLabel13";
        xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel13.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
        xrLabel13.StylePriority.UseBackColor = false;
        xrLabel13.StylePriority.UseFont = false;
        xrLabel13.StylePriority.UseForeColor = false;
        xrLabel13.StylePriority.UseTextAlignment = false;
        xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // Url
        //
        Url.Description = "Url";
        Url.Name = "Url";
        //
        // Fax
        //
        Fax.Description = "Fax";
        Fax.Name = "Fax";
        //
        // Phone
        //
        Phone.Description = "Phone";
        Phone.Name = "Phone";
        //
        // GroupHeaderClient
        //
        GroupHeaderClient.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel12,
            xrLabel1,
            xrLabel2,
            xrLabel3});
        GroupHeaderClient.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(
                "Parameter1",
                DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        GroupHeaderClient.HeightF = 88.20839F;
        GroupHeaderClient.Level = 2;
        GroupHeaderClient.Name = "GroupHeaderClient";
        GroupHeaderClient.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
        GroupHeaderClient.RepeatEveryPage = true;
        //
        // xrLabel12
        //
        xrLabel12.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            9.75F,
            DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 65.99998F);
        xrLabel12.Name = "xrLabel12";
        xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel12.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
        xrLabel12.StylePriority.UseFont = false;
        xrLabel12.StylePriority.UseTextAlignment = false;
        xrLabel12.Text = "Date";
        xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        //
        // xrLabel1
        //
        xrLabel1.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            12F,
            DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 2.000014F);
        xrLabel1.Name = "xrLabel1";
        xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel1.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
        xrLabel1.StylePriority.UseFont = false;
        xrLabel1.StylePriority.UseTextAlignment = false;
        xrLabel1.Text = "Requesting Physician";
        xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        //
        // xrLabel2
        //
        xrLabel2.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            12F,
            DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 25F);
        xrLabel2.Name = "xrLabel2";
        xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel2.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
        xrLabel2.StylePriority.UseFont = false;
        xrLabel2.StylePriority.UseTextAlignment = false;
        xrLabel2.Text = "Physician Name";
        xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        //
        // xrLabel3
        //
        xrLabel3.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            9.75F,
            DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 48F);
        xrLabel3.Name = "xrLabel3";
        xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel3.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
        xrLabel3.StylePriority.UseFont = false;
        xrLabel3.StylePriority.UseTextAlignment = false;
        xrLabel3.Text = "\'InsertTestCompleteDateTimeString\'";
        xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        //
        // GroupHeaderPatient
        //
        GroupHeaderPatient.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel9,
            xrLabel5,
            xrLabel6,
            xrLabel8});
        GroupHeaderPatient.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(
                "CummulativeTestResultViewModel",
                DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        GroupHeaderPatient.HeightF = 61.08329F;
        GroupHeaderPatient.Level = 1;
        GroupHeaderPatient.Name = "GroupHeaderPatient";
        GroupHeaderPatient.RepeatEveryPage = true;
        GroupHeaderPatient.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1});
        //
        // xrLabel9
        //
        xrLabel9.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            11F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(61.29163F, 0F);
        xrLabel9.Name = "xrLabel9";
        xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel9.SizeF = new System.Drawing.SizeF(308.7639F, 23F);
        xrLabel9.StylePriority.UseFont = false;
        xrLabel9.StylePriority.UseTextAlignment = false;
        xrLabel9.Text = "Patient #";
        xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // xrLabel5
        //
        xrLabel5.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            9F,
            DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 22.99995F);
        xrLabel5.Name = "xrLabel5";
        xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel5.SizeF = new System.Drawing.SizeF(366.0556F, 18F);
        xrLabel5.StylePriority.UseFont = false;
        xrLabel5.StylePriority.UseTextAlignment = false;
        xrLabel5.Text = "Date of birth";
        xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // xrLabel6
        //
        xrLabel6.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            9F,
            DevExpress.Drawing.DXFontStyle.Italic);
        xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(4.000028F, 40.99995F);
        xrLabel6.Name = "xrLabel6";
        xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel6.SizeF = new System.Drawing.SizeF(366.0555F, 18F);
        xrLabel6.StylePriority.UseFont = false;
        xrLabel6.StylePriority.UseTextAlignment = false;
        xrLabel6.Text = "Site Code";
        xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // xrLabel8
        //
        xrLabel8.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            10F,
            DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 0F);
        xrLabel8.Name = "xrLabel8";
        xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel8.SizeF = new System.Drawing.SizeF(57.29166F, 23F);
        xrLabel8.StylePriority.UseFont = false;
        xrLabel8.StylePriority.UseTextAlignment = false;
        xrLabel8.Text = "Patient:";
        xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        //
        // SubBand1
        //
        SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel14});
        SubBand1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding(
                    "BeforePrint",
                    "Visible",
                    "[IsPanicabel]")});
        SubBand1.HeightF = 23.95833F;
        SubBand1.Name = "SubBand1";
        //
        // xrLabel14
        //
        xrLabel14.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding(
                    "BeforePrint",
                    "Text",
                    "[CommentString]")});
        xrLabel14.Font = new DevExpress.Drawing.DXFont(
            "Segoe UI",
            9.75F);
        xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        xrLabel14.Multiline = true;
        xrLabel14.Name = "xrLabel14";
        xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(
            2,
            2,
            0,
            0,
            100F);
        xrLabel14.SizeF = new System.Drawing.SizeF(796.9999F, 23F);
        xrLabel14.StylePriority.UseFont = false;
        //
        // GroupHeaderTest
        //
        GroupHeaderTest.Expanded = false;
        GroupHeaderTest.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(
                "Test",
                DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        GroupHeaderTest.HeightF = 0F;
        GroupHeaderTest.Name = "GroupHeaderTest";
        //
        // CummulativeResultDataSource
        //
        CummulativeResultDataSource.DataSource = typeof(ViewModels.CummulativeResultViewModel);
        CummulativeResultDataSource.Name = "CummulativeResultDataSource";
        //
        // xrPivotGridField1
        //
        xrPivotGridField1.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
        xrPivotGridField1.AreaIndex = 1;
        xrPivotGridField1.Name = "xrPivotGridField1";
        //
        // CummulativeDetailedResult
        //
        Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            GroupHeaderClient,
            GroupHeaderPatient,
            GroupHeaderTest});
        ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            CummulativeResultDataSource});
        DataSource = CummulativeResultDataSource;
        Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 130F, 75F);
        Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                Address,
                Fax,
                Phone,
                Url});
        ReportPrintOptions.PrintOnEmptyDataSource = false;
        SnapGridSize = 6F;
        Version = "22.2";
        BeforePrint += CummulativeResult_BeforePrint;
        ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(xrChart1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(CummulativeResultDataSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }

    #endregion

    private DevExpress.XtraReports.UI.DetailBand Detail;
    private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    private DevExpress.XtraReports.UI.XRLabel xrLabel27;
    private DevExpress.XtraReports.UI.XRLabel xrLabel26;
    /// <summary>
    /// Target of SetLogo.
    /// </summary>
    private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
    private DevExpress.XtraReports.Parameters.Parameter Address;
    private DevExpress.XtraReports.Parameters.Parameter Fax;
    /// <summary>
    /// Fax and Phone are passed to the subreport by parameter name.
    /// </summary>
    private DevExpress.XtraReports.Parameters.Parameter Phone;
    private DevExpress.XtraReports.Parameters.Parameter Url;
    /// <summary>
    /// Outermost group (level 2). It breaks the page after itself and repeats on every page.
    /// </summary>
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderClient;
    private DevExpress.XtraReports.UI.XRLabel xrLabel1;
    private DevExpress.XtraReports.UI.XRLabel xrLabel2;
    private DevExpress.XtraReports.UI.XRLabel xrLabel3;
    /// <summary>
    /// Level 1 group. Its SubBand1 shows CommentString.
    /// </summary>
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderPatient;
    private DevExpress.XtraReports.UI.XRLabel xrLabel10;
    private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
    private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
    private DevExpress.XtraReports.UI.XRLabel xrLabel13;
    private DevExpress.XtraReports.UI.XRLabel xrLabel5;
    private DevExpress.XtraReports.UI.XRLabel xrLabel6;
    private DevExpress.XtraReports.UI.XRLabel xrLabel9;
    private DevExpress.XtraReports.UI.XRLabel xrLabel8;
    private DevExpress.XtraReports.UI.XRLine xrLine1;
    private DevExpress.XtraReports.UI.XRLabel xrLabel12;
    /// <summary>
    /// Holds only the CummulativeResultViewModel type at design time. It is the single
    /// ComponentStorage entry that BeforePrint reads.
    /// </summary>
    private DevExpress.DataAccess.ObjectBinding.ObjectDataSource CummulativeResultDataSource;
    private DevExpress.XtraReports.UI.PivotGrid.XRPivotGridField xrPivotGridField1;
    /// <summary>
    /// Height zero and collapsed, so it groups rows by Test without printing anything.
    /// </summary>
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderTest;
    private DevExpress.XtraReports.UI.XRLabel xrLabel4;
    /// <summary>
    /// Line chart whose markers are recoloured by xrChart1_CustomDrawSeriesPoint.
    /// </summary>
    private DevExpress.XtraReports.UI.XRChart xrChart1;
    private DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
    private DevExpress.XtraReports.UI.XRTable xrTable1;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
    /// <summary>
    /// Like Detail, it is visible only when [IsPanicabel] is true.
    /// </summary>
    private DevExpress.XtraReports.UI.SubBand SubBand1;
    private DevExpress.XtraReports.UI.XRLabel xrLabel14;
}
