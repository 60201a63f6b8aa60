/*
 * Builds a printable DevExpress report that plots Incidence against each ExtendedBacteria.Name
 * from BacterieIncidenceOrganismDTO rows, keeping rows whose hospitalisation entry date lies
 * between the BeginDate and EndDate parameters. Two group headers group on the same field, and the
 * level-1 header starts a new page and titles the period with both dates as day/month/year.
 * Nothing prints when the data source is empty.
 */
using System;
using System.ComponentModel;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// Printable report charting incidence per bacterial species; the filter compares only the date
    /// part of the entry date, so both BeginDate and EndDate days are included.
    /// </summary>
    public class BacterialIncidenceByOrganismGraphic : XtraReport
    {
        private IContainer components;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private DetailBand detailBand;
        private GroupHeaderBand groupHeaderBand;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel4;
        /// <summary>
        /// Hidden int parameter defaulting to 0; its name differs from the field name.
        /// </summary>
        private Parameter prmNoFonctionnel;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource obdsForData;
        private GroupHeaderBand xrGroupHeaderBand1;
        private XRLabel xrLabel5;
        /// <summary>
        /// The diagram is rotated, so bacteria names run down the vertical axis, and overlapping
        /// name labels are not hidden.
        /// </summary>
        private XRChart xrChart;

        public BacterialIncidenceByOrganismGraphic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container, which owns the object data source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginDate and EndDate are held only in Parameters, and the filter and xrLabel5's
        /// expression reach them by name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            topMarginBand = new TopMarginBand();
            bottomMarginBand = new BottomMarginBand();
            detailBand = new DetailBand();
            xrChart = new XRChart();
            groupHeaderBand = new GroupHeaderBand();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel3 = new XRLabel();
            xrLabel4 = new XRLabel();
            prmNoFonctionnel = new Parameter();
            xrGroupHeaderBand1 = new GroupHeaderBand();
            xrLabel5 = new XRLabel();
            obdsForData = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((ISupportInitialize)xrChart).BeginInit();
            ((ISupportInitialize)xyDiagram1).BeginInit();
            ((ISupportInitialize)series1).BeginInit();
            ((ISupportInitialize)obdsForData).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // TopMarginBand
            // 
            topMarginBand.HeightF = 58.33333F;
            topMarginBand.Name = "TopMarginBand";
            // 
            // BottomMarginBand
            // 
            bottomMarginBand.HeightF = 58.58339F;
            bottomMarginBand.Name = "BottomMarginBand";
            // 
            // Detail
            // 
            detailBand.Controls.AddRange(new XRControl[] { xrChart });
            detailBand.HeightF = 653.2917F;
            detailBand.Name = "Detail";
            // 
            // xrChart
            // 
            xrChart.BorderColor = System.Drawing.Color.Black;
            xrChart.Borders = BorderSide.None;
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowHide = false;
            xyDiagram1.AxisX.QualitativeScaleOptions.AutoGrid = false;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.EnableAxisXScrolling = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisXZooming = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYScrolling = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYZooming = DefaultBoolean.False;
            xyDiagram1.PaneLayout.Direction = DevExpress.XtraCharts.PaneLayoutDirection.Horizontal;
            xyDiagram1.Rotated = true;
            xrChart.Diagram = xyDiagram1;
            xrChart.Legend.Name = "Default Legend";
            xrChart.Legend.Visibility = DefaultBoolean.False;
            xrChart.LocationFloat = new PointFloat(9.999998F, 10.00001F);
            xrChart.Name = "xrChart";
            series1.ArgumentDataMember = "ExtendedBacteria.Name";
            series1.LabelsVisibility = DefaultBoolean.False;
            series1.Name = "Series 1";
            series1.ValueDataMembersSerializable = "Incidence";
            xrChart.SeriesSerializable = new[] { series1 };
            xrChart.SeriesTemplate.ArgumentDataMember = "ExtendedBacteria.Name";
            xrChart.SeriesTemplate.LegendTextPattern = "{V:f2}%";
            xrChart.SeriesTemplate.ValueDataMembersSerializable = "Incidence";
            xrChart.SizeF = new System.Drawing.SizeF(780F, 633.2917F);
            // 
            // groupHeaderBand
            // 
            groupHeaderBand.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrLabel3, xrLabel4 });
            groupHeaderBand.GroupFields.AddRange(
                new GroupField[] { new GroupField("BfK987hFQJQp7jW8XgYdlNSoz2lExpEPaVWaf3tKtyom", XRColumnSortOrder.Ascending) });
            groupHeaderBand.HeightF = 81.99997F;
            groupHeaderBand.Name = "xrGroupHeaderBand1";
            groupHeaderBand.RepeatEveryPage = true;
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DXFont("Tahoma", 9.75F, DXFontStyle.Italic);
            xrLabel1.LocationFloat = new PointFloat(0F, 63.99997F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Gestion interne";
            xrLabel1.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.Font = new DXFont("Tahoma", 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            xrLabel2.LocationFloat = new PointFloat(0, 0);
            xrLabel2.Name = "BacterialIncidenceByOrganismGraphic";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "Graphique d'incidence des bactéries par espèces";
            xrLabel2.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new DXFont("Tahoma", 12F, DXFontStyle.Italic);
            xrLabel3.LocationFloat = new PointFloat(0F, 22.99998F);
            xrLabel3.Name = "xrPageInfo";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "Période du { xrPageInfo }";
            xrLabel3.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new DXFont("Tahoma", 9.75F, DXFontStyle.Italic);
            xrLabel4.LocationFloat = new PointFloat(0F, 46F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "Secteur : Interne";
            xrLabel4.TextAlignment = TextAlignment.TopLeft;
            // 
            // prmNoFonctionnel
            // 
            prmNoFonctionnel.Description = "NoFonctionnel";
            prmNoFonctionnel.Name = "Nofonctionnel";
            prmNoFonctionnel.Type = typeof(int);
            prmNoFonctionnel.ValueInfo = "0";
            prmNoFonctionnel.Visible = false;
            // 
            // GroupHeaderBand2
            // 
            xrGroupHeaderBand1.Controls.AddRange(new XRControl[] { xrLabel5 });
            xrGroupHeaderBand1.GroupFields.AddRange(
                new GroupField[] { new GroupField("BfK987hFQJQp7jW8XgYdlNSoz2lExpEPaVWaf3tKtyom", XRColumnSortOrder.Ascending) });
            xrGroupHeaderBand1.HeightF = 27.66666F;
            xrGroupHeaderBand1.Level = 1;
            xrGroupHeaderBand1.Name = "GroupHazardHeader1";
            xrGroupHeaderBand1.PageBreak = PageBreak.BeforeBand;
            xrGroupHeaderBand1.RepeatEveryPage = true;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DXFont("Tahoma", 16F, DXFontStyle.Bold);
            xrLabel5.LocationFloat = new PointFloat(0F, 0F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(800F, 27.66666F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Graphique d'incidence des bactéries par espèces";
            xrLabel5.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text",
                "'Graphique d''incidence des bactéries par espèces sur la période du ' + FormatString('{0:dd/MM/yyyy}', ?BeginDate) + ' au ' + FormatString('{0:dd/MM/yyyy}', ?EndDate)"));
            xrLabel5.TextAlignment = TextAlignment.TopCenter;
            // 
            // obdsForData
            // 
            obdsForData.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Reports.Epidemiology.BacterieIncidenceOrganismDTO);
            obdsForData.Name = "obdsForData";
            // 
            // BacterialIncidenceByOrganismGraphic
            // 
            Bands.AddRange(new Band[] { topMarginBand, bottomMarginBand, detailBand, groupHeaderBand, xrGroupHeaderBand1 });
            ComponentStorage.AddRange(new IComponent[] { obdsForData });
            DataSource = obdsForData;
            FilterString = "this.HospitalisationEntryDate.Date >= ?BeginDate.Date And this.HospitalisationEntryDate.Date <= ?EndDate.Date";
            Font = new DXFont("Tahoma", 9.75F);
            Margins = new DXMargins(25F, 25F, 58F, 59F);
            Parameter prmBeginDate = new Parameter { Name = "BeginDate", Description = "BeginDate", Type = typeof(DateTime) };
            Parameter prmEndDate = new Parameter { Name = "EndDate", Description = "EndDate", Type = typeof(DateTime) };
            Parameters.AddRange(new Parameter[] { prmNoFonctionnel, prmBeginDate, prmEndDate });
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            Version = "21.1";
            ((ISupportInitialize)xyDiagram1).EndInit();
            ((ISupportInitialize)series1).EndInit();
            ((ISupportInitialize)xrChart).EndInit();
            ((ISupportInitialize)obdsForData).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
