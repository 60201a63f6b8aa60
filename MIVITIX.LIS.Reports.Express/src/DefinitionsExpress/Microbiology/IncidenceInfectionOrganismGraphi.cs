/*
 * Lays out a DevExpress report that binds to IncidenceOfInfectionByOrganismDTO objects, groups
 * them by one field and shows a pie chart in the detail band. Above the chart sit group header
 * labels and a title. The constructor builds every band and control through InitializeComponent,
 * and Dispose releases the container that owns the data source. All names, texts and data members
 * are fetched by number from Aoe.StringLookup.
 */
using Aoe;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{

    /// <summary>
    /// Report built entirely in InitializeComponent; prints nothing when the bound data is empty,
    /// since PrintOnEmptyDataSource is false.
    /// </summary>
    public class IncidenceInfectionOrganismGraphi : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Owns objectDataSource1, which is created with this container, so disposing it also
        /// disposes the data source.
        /// </summary>
        private IContainer components;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;
        private DetailBand detailBand1;
        private GroupFooterBand groupFooterBand1;
        private GroupHeaderBand groupHeaderBand1;
        private XRLabel lblHeaderLine4;
        private XRLabel lblHeaderLine1;
        private XRLabel lblHeaderLine2;
        private XRLabel lblHeaderLine3;
        /// <summary>
        /// Hidden int parameter added to the report's Parameters; its value info comes from the
        /// lookup.
        /// </summary>
        private Parameter parameter1;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private GroupHeaderBand groupHeaderBand2;
        private GroupHeaderBand groupHeaderBand3;
        private XRLabel lblTitle;
        /// <summary>
        /// Holds one pie series; its argument and value members match those on the series template.
        /// </summary>
        private XRChart xrChart1;

        public IncidenceInfectionOrganismGraphi()
        {
            // Every band and control field stays null until this runs.
            InitializeComponent();
            
        }

        /// <summary>
        /// Disposes the designer container, which owns the object data source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only disposes managed resources when called from Dispose(), not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three group headers share one group field; the level 2 header breaks the page and
        /// repeats its title, so each group starts a fresh page.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Series series1 = new Series();
            PieSeriesView pieSeriesView1 = new PieSeriesView();
            topMarginBand1 = new TopMarginBand();
            bottomMarginBand1 = new BottomMarginBand();
            detailBand1 = new DetailBand();
            xrChart1 = new XRChart();
            groupFooterBand1 = new GroupFooterBand();
            groupHeaderBand1 = new GroupHeaderBand();
            lblHeaderLine4 = new XRLabel();
            lblHeaderLine1 = new XRLabel();
            lblHeaderLine2 = new XRLabel();
            lblHeaderLine3 = new XRLabel();
            parameter1 = new Parameter();
            groupHeaderBand2 = new GroupHeaderBand();
            groupHeaderBand3 = new GroupHeaderBand();
            lblTitle = new XRLabel();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((ISupportInitialize)xrChart1).BeginInit();
            ((ISupportInitialize)series1).BeginInit();
            ((ISupportInitialize)pieSeriesView1).BeginInit();
            ((ISupportInitialize)objectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // topMarginBand1
            // 
            topMarginBand1.HeightF = 72.91666f;
            topMarginBand1.Name = Aoe.StringLookup.GetString(5822);
            // 
            // bottomMarginBand1
            // 
            bottomMarginBand1.HeightF = 57.66652f;
            bottomMarginBand1.Name = Aoe.StringLookup.GetString(6380);
            // 
            // detailBand1
            // 
            detailBand1.Controls.AddRange(new XRControl[] { xrChart1 });
            detailBand1.HeightF = 673.7919f;
            detailBand1.Name = Aoe.StringLookup.GetString(5809);
            // 
            // xrChart1
            // 
            xrChart1.BorderColor = System.Drawing.Color.Black;
            xrChart1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrChart1.Legend.AlignmentVertical = LegendAlignmentVertical.Top;
            xrChart1.Legend.Name = Aoe.StringLookup.GetString(22974);
            xrChart1.LocationFloat = new DevExpress.Utils.PointFloat(10.00001f, 10.00001f);
            xrChart1.Name = Aoe.StringLookup.GetString(23003);
            series1.ArgumentDataMember = Aoe.StringLookup.GetString(83189);
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            series1.LegendTextPattern = Aoe.StringLookup.GetString(83269);
            series1.Name = Aoe.StringLookup.GetString(23136);
            series1.ValueDataMembersSerializable = Aoe.StringLookup.GetString(85484);
            series1.View = pieSeriesView1;
            xrChart1.SeriesSerializable = new Series[] { series1 };
            xrChart1.SeriesTemplate.ArgumentDataMember = Aoe.StringLookup.GetString(83189);
            xrChart1.SeriesTemplate.ValueDataMembersSerializable = Aoe.StringLookup.GetString(85484);
            xrChart1.SizeF = new System.Drawing.SizeF(780f, 663.7919f);
            // 
            // groupFooterBand1
            // 
            groupFooterBand1.HeightF = 0f;
            groupFooterBand1.Name = Aoe.StringLookup.GetString(11013);
            // 
            // groupHeaderBand1
            // 
            groupHeaderBand1.Controls.AddRange(new XRControl[] { lblHeaderLine4, lblHeaderLine1, lblHeaderLine2, lblHeaderLine3 });
            groupHeaderBand1.GroupFields.AddRange(new GroupField[] { new GroupField(Aoe.StringLookup.GetString(22950), XRColumnSortOrder.Ascending) });
            groupHeaderBand1.HeightF = 81.99997f;
            groupHeaderBand1.Level = 1;
            groupHeaderBand1.Name = Aoe.StringLookup.GetString(59838);
            // 
            // lblHeaderLine4
            // 
            lblHeaderLine4.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.GetString(5930), 9.75f, DevExpress.Drawing.DXFontStyle.Italic);
            lblHeaderLine4.LocationFloat = new DevExpress.Utils.PointFloat(0f, 63.99997f);
            lblHeaderLine4.Name = Aoe.StringLookup.GetString(6654);
            lblHeaderLine4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            lblHeaderLine4.SizeF = new System.Drawing.SizeF(433.3747f, 18f);
            lblHeaderLine4.StylePriority.UseFont = false;
            lblHeaderLine4.StylePriority.UseTextAlignment = false;
            lblHeaderLine4.Text = Aoe.StringLookup.GetString(6673);
            lblHeaderLine4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblHeaderLine1
            // 
            lblHeaderLine1.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.GetString(5930), 12f, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            lblHeaderLine1.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            lblHeaderLine1.Name = Aoe.StringLookup.GetString(6710);
            lblHeaderLine1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            lblHeaderLine1.SizeF = new System.Drawing.SizeF(433.3747f, 23f);
            lblHeaderLine1.StylePriority.UseFont = false;
            lblHeaderLine1.StylePriority.UseTextAlignment = false;
            lblHeaderLine1.Text = Aoe.StringLookup.GetString(6727);
            lblHeaderLine1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblHeaderLine2
            // 
            lblHeaderLine2.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.GetString(5930), 12f, DevExpress.Drawing.DXFontStyle.Italic);
            lblHeaderLine2.LocationFloat = new DevExpress.Utils.PointFloat(0f, 22.99998f);
            lblHeaderLine2.Name = Aoe.StringLookup.GetString(6778);
            lblHeaderLine2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            lblHeaderLine2.SizeF = new System.Drawing.SizeF(433.3747f, 23f);
            lblHeaderLine2.StylePriority.UseFont = false;
            lblHeaderLine2.StylePriority.UseTextAlignment = false;
            lblHeaderLine2.Text = Aoe.StringLookup.GetString(6795);
            lblHeaderLine2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblHeaderLine3
            // 
            lblHeaderLine3.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.GetString(5930), 9.75f, DevExpress.Drawing.DXFontStyle.Italic);
            lblHeaderLine3.LocationFloat = new DevExpress.Utils.PointFloat(0f, 46f);
            lblHeaderLine3.Name = Aoe.StringLookup.GetString(6822);
            lblHeaderLine3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            lblHeaderLine3.SizeF = new System.Drawing.SizeF(433.3747f, 18f);
            lblHeaderLine3.StylePriority.UseFont = false;
            lblHeaderLine3.StylePriority.UseTextAlignment = false;
            lblHeaderLine3.Text = Aoe.StringLookup.GetString(6839);
            lblHeaderLine3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // parameter1
            // 
            parameter1.Description = Aoe.StringLookup.GetString(83082);
            parameter1.Name = Aoe.StringLookup.GetString(10458);
            parameter1.Type = typeof(int);
            parameter1.ValueInfo = Aoe.StringLookup.GetString(66641);
            parameter1.Visible = false;
            // 
            // groupHeaderBand2
            // 
            groupHeaderBand2.GroupFields.AddRange(new GroupField[] { new GroupField(Aoe.StringLookup.GetString(22950), XRColumnSortOrder.Ascending) });
            groupHeaderBand2.HeightF = 0f;
            groupHeaderBand2.Name = Aoe.StringLookup.GetString(6614);
            // 
            // groupHeaderBand3
            // 
            groupHeaderBand3.Controls.AddRange(new XRControl[] { lblTitle });
            groupHeaderBand3.GroupFields.AddRange(new GroupField[] { new GroupField(Aoe.StringLookup.GetString(22950), XRColumnSortOrder.Ascending) });
            groupHeaderBand3.HeightF = 27.66666f;
            groupHeaderBand3.Level = 2;
            groupHeaderBand3.Name = Aoe.StringLookup.GetString(6897);
            groupHeaderBand3.PageBreak = PageBreak.BeforeBand;
            groupHeaderBand3.RepeatEveryPage = true;
            // 
            // lblTitle
            // 
            lblTitle.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.GetString(5930), 16f, DevExpress.Drawing.DXFontStyle.Bold);
            lblTitle.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            lblTitle.Multiline = true;
            lblTitle.Name = Aoe.StringLookup.GetString(20487);
            lblTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            lblTitle.SizeF = new System.Drawing.SizeF(800f, 27.66666f);
            lblTitle.StylePriority.UseFont = false;
            lblTitle.StylePriority.UseTextAlignment = false;
            lblTitle.Text = Aoe.StringLookup.GetString(85539);
            lblTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(IncidenceOfInfectionByOrganismDTO);
            objectDataSource1.Name = Aoe.StringLookup.GetString(10978);
            // 
            // IncidenceInfectionOrganismGraphi
            // 
            Bands.AddRange(new Band[] { topMarginBand1, bottomMarginBand1, detailBand1, groupHeaderBand2, groupFooterBand1, groupHeaderBand1, groupHeaderBand3 });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            FilterString = Aoe.StringLookup.GetString(83047);
            Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.GetString(5930), 9.75f);
            Margins = new DevExpress.Drawing.DXMargins(25f, 25f, 73f, 58f);
            Parameters.AddRange(new Parameter[] { parameter1 });
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            Version = Aoe.StringLookup.GetString(14244);
            ((ISupportInitialize)pieSeriesView1).EndInit();
            ((ISupportInitialize)series1).EndInit();
            ((ISupportInitialize)xrChart1).EndInit();
            ((ISupportInitialize)objectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
