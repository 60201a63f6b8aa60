/*
 * Builds a DevExpress report for a consolidated invoice, bound to an object data source typed to
 * ConsolidateInvoiceViewModel. A page header holds a logo that callers place through SetLogo.
 * Group headers and footers frame an outer detail report, and a nested detail report inside it
 * prints one table row per line. Code keeps a running total in _price: the outer detail band
 * resets it, and the last cell of each line row adds that row's Amount and shows the sum so far.
 */
using Aoe;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using System;
using System.ComponentModel;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(ReportArea.Billing, needLicense: true, text: "Purchase Module")]
    public class InvoiceConsolidate : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Accumulator shared by the two BeforePrint handlers; it keeps its value between documents
        /// built from the same instance unless the reset handler runs first.
        /// </summary>
        double _price = 0;

        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRPictureBox xrPictureBox1;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private XRLabel xrLabel3;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrLabel4;
        private GroupHeaderBand GroupHeader1;
        private XRLabel xrLabel5;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell7;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell8;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRLabel xrLabel6;
        private XRShape xrShape2;
        private XRShape xrShape1;
        private XRShape xrShape3;
        private XRShape xrShape4;
        private XRPictureBox xrPictureBox2;
        private XRPictureBox xrPictureBox3;
        private XRPictureBox xrPictureBox4;
        private XRPictureBox xrPictureBox5;
        private PageHeaderBand PageHeader;
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable4;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private CalculatedField calculatedField1;
        private CalculatedField calculatedField2;
        private XRTableCell xrTableCell5;
        /// <summary>
        /// Last cell of the line row, and the only control whose BeforePrint is wired to the
        /// code-side running total.
        /// </summary>
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRControlStyle xrControlStyle1;
        /// <summary>
        /// The report and both detail reports use this one source, and each selects its own data
        /// member.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        /// <summary>
        /// Nested inside DetailReport, so its line rows print after the outer Detail1 band that
        /// resets the total.
        /// </summary>
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private SubBand SubBand1;
        private GroupHeaderBand GroupHeader3;
        private XRLabel xrLabel7;
        private CalculatedField calculatedField3;
        private CalculatedField calculatedField4;
        private GroupFooterBand GroupFooter1;
        private GroupFooterBand GroupFooter2;
        private XRLabel xrLabel8;
        private XRLabel xrLabel9;
        private XRLabel xrLabel10;
        private XRLabel xrLabel11;
        private XRLabel xrLabel13;
        private XRLabel xrLabel14;
        private XRLabel xrLabel15;
        private GroupHeaderBand GroupHeader4;
        private XRRichText xrRichText1;
        /// <summary>
        /// Hidden parameter whose name is ReportParameterExpress.ReportLogoLocation, the same key
        /// SetLogo uses to look it up in Parameters.
        /// </summary>
        private Parameter reportLogoLocationParameter;

        public InvoiceConsolidate()
        {
            // SetLogo should be called only after construction, because it uses xrPictureBox1 and
            // the Parameters collection that are filled here.
            InitializeComponent();
        }

        /// <summary>
        /// Called from outside to put a logo into the page header; the alignment falls back to
        /// centre for any value other than left or right.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            // The image is assigned before the alignment, so the picture box is only aligned when
            // a logo is passed in through this method.
            this.xrPictureBox1.Image = ((System.Drawing.Image)(image));

            // Reads the logo placement from the report parameter; a missing parameter or value
            // leaves null, which matches neither side and so centres the image.
            var reportLogoLocationParam = Parameters[ReportParameterExpress.ReportLogoLocation]?.Value?.ToString();
            // String == compares ordinally and is case-sensitive, so a value that differs from
            // LogoPositionLeft only in letter case centres the logo.
            xrPictureBox1.ImageAlignment = reportLogoLocationParam == XtraReportPositions.LogoPositionLeft ? ImageAlignment.MiddleLeft
                : reportLogoLocationParam == XtraReportPositions.LogoPositionRight ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter;
        }

        /// <summary>
        /// Bound to the BeforePrint of the last cell in the line table, so the order of prints
        /// decides the total; a reprint of the same row adds its Amount again.
        /// </summary>
        private void xrLabel12_BeforePrint(object sender, CancelEventArgs e)
        {
            // The sender is an XRTableCell, which derives from XRLabel, so the cast holds. Its
            // Report is the detail report that owns the cell, so the Amount comes from the current
            // line record. For example, amounts 10.5 and then 4.25 display 10.50 and then 14.75.
            // N2 formatting follows the current culture.
            _price = _price + Convert.ToDouble(((XRLabel)sender).Report.GetCurrentColumnValue("Amount"));
            ((XRLabel)sender).Text = string.Format("{0}", Math.Round(_price, 2).ToString("N2"));
        }

        /// <summary>
        /// Wired to the zero-height Detail1 band of the outer detail report, not to a label.
        /// </summary>
        private void xrLabel29_BeforePrint(object sender, CancelEventArgs e)
        {
            // Clears the running total each time the outer detail row prints. That band prints
            // before its nested line report, so every new outer record restarts the running sum at
            // zero.
            _price = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only created by designer code, so it may be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not components exists, so the report's own resources are still
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every object is created first, and then the tables, rich text, data source and report
        /// enter BeginInit. Their properties are set in between, and EndInit closes them in the
        /// same order. Names, bindings, group fields and expressions are fetched from
        /// StringLookup.Get by numeric key. Detail and Detail1 have zero height, so the visible
        /// lines come from Detail2 together with its rich-text sub-band.
        /// </summary>
        private void InitializeComponent()
        {
            XRSummary xrSummary1 = new XRSummary();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceConsolidate));
            ShapeRectangle shapeRectangle1 = new ShapeRectangle();
            ShapeRectangle shapeRectangle2 = new ShapeRectangle();
            ShapeRectangle shapeRectangle3 = new ShapeRectangle();
            ShapeRectangle shapeRectangle4 = new ShapeRectangle();
            XRSummary xrSummary2 = new XRSummary();
            XRSummary xrSummary3 = new XRSummary();
            this.Detail = new DetailBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.xrLabel1 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.parameter1 = new Parameter();
            this.xrPictureBox1 = new XRPictureBox();
            this.xrLabel3 = new XRLabel();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrLabel4 = new XRLabel();
            this.parameter4 = new Parameter();
            this.parameter2 = new Parameter();
            this.parameter3 = new Parameter();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrLabel14 = new XRLabel();
            this.xrLabel6 = new XRLabel();
            this.xrTable2 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell8 = new XRTableCell();
            this.xrTable3 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell9 = new XRTableCell();
            this.xrPictureBox2 = new XRPictureBox();
            this.xrShape1 = new XRShape();
            this.xrTableCell10 = new XRTableCell();
            this.xrPictureBox3 = new XRPictureBox();
            this.xrShape2 = new XRShape();
            this.xrTableCell11 = new XRTableCell();
            this.xrPictureBox4 = new XRPictureBox();
            this.xrShape3 = new XRShape();
            this.xrTableCell12 = new XRTableCell();
            this.xrPictureBox5 = new XRPictureBox();
            this.xrShape4 = new XRShape();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell18 = new XRTableCell();
            this.xrLabel5 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.xrLabel15 = new XRLabel();
            this.PageHeader = new PageHeaderBand();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrTable4 = new XRTable();
            this.xrTableRow8 = new XRTableRow();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.calculatedField1 = new CalculatedField();
            this.calculatedField2 = new CalculatedField();
            this.xrControlStyle1 = new XRControlStyle();
            this.DetailReport = new DetailReportBand();
            this.Detail1 = new DetailBand();
            this.DetailReport1 = new DetailReportBand();
            this.Detail2 = new DetailBand();
            this.SubBand1 = new SubBand();
            this.xrRichText1 = new XRRichText();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            this.GroupHeader3 = new GroupHeaderBand();
            this.xrLabel7 = new XRLabel();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrLabel10 = new XRLabel();
            this.xrLabel8 = new XRLabel();
            this.GroupHeader4 = new GroupHeaderBand();
            this.calculatedField3 = new CalculatedField();
            this.calculatedField4 = new CalculatedField();
            this.GroupFooter2 = new GroupFooterBand();
            this.xrLabel11 = new XRLabel();
            this.xrLabel9 = new XRLabel();
            this.reportLogoLocationParameter = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.SortFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(15246), XRColumnSortOrder.Ascending)});
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new PointFloat(10.00001F, 0F);
            this.xrTable1.Name = StringLookup.Get(11484);
            this.xrTable1.OddStyleName = StringLookup.Get(10372);
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new SizeF(787F, 20F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6});
            this.xrTableRow1.Name = StringLookup.Get(11160);
            this.xrTableRow1.Weight = 11.5D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(28199))});
            this.xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell1.Name = StringLookup.Get(8144);
            this.xrTableCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = StringLookup.Get(8144);
            this.xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 0.2329266845430136D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(28199))});
            this.xrTableCell2.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell2.Name = StringLookup.Get(11732);
            this.xrTableCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = StringLookup.Get(11732);
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.2518891687657431D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(28199))});
            this.xrTableCell3.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell3.Name = StringLookup.Get(11759);
            this.xrTableCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = StringLookup.Get(11759);
            this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell3.Weight = 0.2518891687657431D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28367)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(28199))});
            this.xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell4.Name = StringLookup.Get(11786);
            this.xrTableCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UsePadding = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell4.TextFormatString = StringLookup.Get(20142);
            this.xrTableCell4.Weight = 0.2518891687657431D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28394)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(28199))});
            this.xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell5.Name = StringLookup.Get(7830);
            this.xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell5.TextFormatString = StringLookup.Get(20142);
            this.xrTableCell5.Weight = 0.2518891687657431D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(28421)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(28199))});
            this.xrTableCell6.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell6.Name = StringLookup.Get(8026);
            this.xrTableCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UsePadding = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell6.Weight = 0.2518891687657431D;
            this.xrTableCell6.BeforePrint += new BeforePrintEventHandler(this.xrLabel12_BeforePrint);
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel1.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel1.ForeColor = Color.SteelBlue;
            this.xrLabel1.LocationFloat = new PointFloat(4.000012F, 62.04163F);
            this.xrLabel1.Name = StringLookup.Get(5941);
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(347.3056F, 12F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = StringLookup.Get(5960);
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel2
            // 
            this.xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel2.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel2.ForeColor = Color.SteelBlue;
            this.xrLabel2.LocationFloat = new PointFloat(4.000012F, 50.04165F);
            this.xrLabel2.Name = StringLookup.Get(6107);
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(347.3056F, 12F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseForeColor = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // parameter1
            // 
            this.parameter1.Description = StringLookup.Get(2347);
            this.parameter1.Name = StringLookup.Get(2347);
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.LocationFloat = new PointFloat(1.589457E-05F, 0F);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(370.0556F, 50F);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new DXFont(StringLookup.Get(6291), 18F);
            this.xrLabel3.LocationFloat = new PointFloat(388.5F, 42.04165F);
            this.xrLabel3.Name = StringLookup.Get(6314);
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(408.4998F, 32F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = StringLookup.Get(28583);
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrPageInfo1,
            this.xrPageInfo2,
            this.xrLabel4});
            this.BottomMargin.HeightF = 56F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfo1.LocationFloat = new PointFloat(653.2084F, 3.999964F);
            this.xrPageInfo1.Name = StringLookup.Get(6405);
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(143.7915F, 18.83335F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrPageInfo1.TextFormatString = StringLookup.Get(6428);
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfo2.LocationFloat = new PointFloat(302.1667F, 0F);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(187.3332F, 22.83331F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6482);
            // 
            // xrLabel4
            // 
            this.xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.xrLabel4.Font = new DXFont(StringLookup.Get(5930), 7F);
            this.xrLabel4.ForeColor = Color.SteelBlue;
            this.xrLabel4.LocationFloat = new PointFloat(1.589457E-05F, 0F);
            this.xrLabel4.Name = StringLookup.Get(6572);
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(243.75F, 22.83331F);
            this.xrLabel4.StylePriority.UseBackColor = false;
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseForeColor = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // parameter4
            // 
            this.parameter4.Description = StringLookup.Get(2380);
            this.parameter4.Name = StringLookup.Get(2380);
            // 
            // parameter2
            // 
            this.parameter2.Description = StringLookup.Get(2373);
            this.parameter2.Name = StringLookup.Get(2373);
            // 
            // parameter3
            // 
            this.parameter3.Description = StringLookup.Get(2362);
            this.parameter3.Name = StringLookup.Get(2362);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrLabel14,
            this.xrLabel6,
            this.xrTable2,
            this.xrLabel5,
            this.xrLabel13,
            this.xrLabel15});
            this.GroupHeader1.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(28606), XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 196.9585F;
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.Name = StringLookup.Get(19675);
            this.GroupHeader1.PageBreak = PageBreak.AfterBand;
            this.GroupHeader1.RepeatEveryPage = true;
            this.GroupHeader1.StylePriority.UseFont = false;
            // 
            // xrLabel14
            // 
            this.xrLabel14.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28635))});
            this.xrLabel14.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel14.LocationFloat = new PointFloat(723.0413F, 0F);
            this.xrLabel14.Name = StringLookup.Get(7016);
            this.xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(73.95868F, 20.91665F);
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = SummaryRunning.Group;
            this.xrLabel14.Summary = xrSummary1;
            this.xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrLabel14.TextFormatString = StringLookup.Get(20142);
            // 
            // xrLabel6
            // 
            this.xrLabel6.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.xrLabel6.LocationFloat = new PointFloat(25.25187F, 74.00003F);
            this.xrLabel6.Multiline = true;
            this.xrLabel6.Name = StringLookup.Get(6710);
            this.xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new SizeF(316.3195F, 63.34724F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.Text = StringLookup.Get(28680);
            // 
            // xrTable2
            // 
            this.xrTable2.BorderColor = Color.Silver;
            this.xrTable2.Borders = BorderSide.All;
            this.xrTable2.BorderWidth = 0.5F;
            this.xrTable2.LocationFloat = new PointFloat(426.5084F, 41F);
            this.xrTable2.Name = StringLookup.Get(7650);
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow3,
            this.xrTableRow5,
            this.xrTableRow6,
            this.xrTableRow7});
            this.xrTable2.SizeF = new SizeF(365.4915F, 152.0834F);
            this.xrTable2.StylePriority.UseBorderColor = false;
            this.xrTable2.StylePriority.UseBorders = false;
            this.xrTable2.StylePriority.UseBorderWidth = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell7});
            this.xrTableRow2.Name = StringLookup.Get(7667);
            this.xrTableRow2.Weight = 0.6575344218122801D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell7.Name = StringLookup.Get(7690);
            this.xrTableCell7.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = StringLookup.Get(20539);
            this.xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell7.Weight = 2D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell8});
            this.xrTableRow3.Name = StringLookup.Get(12364);
            this.xrTableRow3.Weight = 1.4273971266929495D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Controls.AddRange(new XRControl[] {
            this.xrTable3});
            this.xrTableCell8.Name = StringLookup.Get(7762);
            this.xrTableCell8.Weight = 2D;
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new PointFloat(2.991486F, 0F);
            this.xrTable3.Name = StringLookup.Get(17839);
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow4});
            this.xrTable3.SizeF = new SizeF(352.5001F, 38.66665F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.BorderColor = Color.Transparent;
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell9,
            this.xrTableCell10,
            this.xrTableCell11,
            this.xrTableCell12});
            this.xrTableRow4.Name = StringLookup.Get(18200);
            this.xrTableRow4.StylePriority.UseBorderColor = false;
            this.xrTableRow4.Weight = 1.546666023763119D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Controls.AddRange(new XRControl[] {
            this.xrPictureBox2,
            this.xrShape1});
            this.xrTableCell9.Name = StringLookup.Get(7724);
            this.xrTableCell9.Weight = 1D;
            // 
            // xrPictureBox2
            // 
            this.xrPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.xrPictureBox2.LocationFloat = new PointFloat(10F, 5.333324F);
            this.xrPictureBox2.Name = StringLookup.Get(20678);
            this.xrPictureBox2.SizeF = new SizeF(50F, 28F);
            this.xrPictureBox2.Sizing = ImageSizeMode.StretchImage;
            // 
            // xrShape1
            // 
            this.xrShape1.BorderWidth = 1F;
            this.xrShape1.LocationFloat = new PointFloat(63.25012F, 11.99999F);
            this.xrShape1.Name = StringLookup.Get(17337);
            this.xrShape1.Shape = shapeRectangle1;
            this.xrShape1.SizeF = new SizeF(20.13889F, 16.66667F);
            this.xrShape1.StylePriority.UseBorderWidth = false;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Controls.AddRange(new XRControl[] {
            this.xrPictureBox3,
            this.xrShape2});
            this.xrTableCell10.Name = StringLookup.Get(7796);
            this.xrTableCell10.Weight = 1D;
            // 
            // xrPictureBox3
            // 
            this.xrPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27543)));
            this.xrPictureBox3.LocationFloat = new PointFloat(9.999969F, 5.333324F);
            this.xrPictureBox3.Name = StringLookup.Get(27594);
            this.xrPictureBox3.SizeF = new SizeF(50F, 28F);
            this.xrPictureBox3.Sizing = ImageSizeMode.StretchImage;
            // 
            // xrShape2
            // 
            this.xrShape2.BorderWidth = 1F;
            this.xrShape2.LocationFloat = new PointFloat(64.22729F, 11.99999F);
            this.xrShape2.Name = StringLookup.Get(16876);
            this.xrShape2.Shape = shapeRectangle2;
            this.xrShape2.SizeF = new SizeF(20.13889F, 16.66667F);
            this.xrShape2.StylePriority.UseBorderWidth = false;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Controls.AddRange(new XRControl[] {
            this.xrPictureBox4,
            this.xrShape3});
            this.xrTableCell11.Name = StringLookup.Get(17487);
            this.xrTableCell11.Weight = 1D;
            // 
            // xrPictureBox4
            // 
            this.xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27621)));
            this.xrPictureBox4.LocationFloat = new PointFloat(6.389872F, 5.333324F);
            this.xrPictureBox4.Name = StringLookup.Get(27672);
            this.xrPictureBox4.SizeF = new SizeF(50F, 28F);
            this.xrPictureBox4.Sizing = ImageSizeMode.StretchImage;
            // 
            // xrShape3
            // 
            this.xrShape3.BorderWidth = 1F;
            this.xrShape3.LocationFloat = new PointFloat(60.4407F, 11.99999F);
            this.xrShape3.Name = StringLookup.Get(16848);
            this.xrShape3.Shape = shapeRectangle3;
            this.xrShape3.SizeF = new SizeF(20.13889F, 16.66667F);
            this.xrShape3.StylePriority.UseBorderWidth = false;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.Controls.AddRange(new XRControl[] {
            this.xrPictureBox5,
            this.xrShape4});
            this.xrTableCell12.Name = StringLookup.Get(17545);
            this.xrTableCell12.Weight = 0.9852605256781558D;
            // 
            // xrPictureBox5
            // 
            this.xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27699)));
            this.xrPictureBox5.LocationFloat = new PointFloat(9.999911F, 5.333324F);
            this.xrPictureBox5.Name = StringLookup.Get(27750);
            this.xrPictureBox5.SizeF = new SizeF(50F, 28F);
            this.xrPictureBox5.Sizing = ImageSizeMode.StretchImage;
            // 
            // xrShape4
            // 
            this.xrShape4.BorderWidth = 1F;
            this.xrShape4.LocationFloat = new PointFloat(64.99994F, 11.99999F);
            this.xrShape4.Name = StringLookup.Get(16831);
            this.xrShape4.Shape = shapeRectangle4;
            this.xrShape4.SizeF = new SizeF(20.13889F, 16.66667F);
            this.xrShape4.StylePriority.UseBorderWidth = false;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell13,
            this.xrTableCell14});
            this.xrTableRow5.Name = StringLookup.Get(12069);
            this.xrTableRow5.Weight = 0.9493143069913844D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.xrTableCell13.Name = StringLookup.Get(17129);
            this.xrTableCell13.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UsePadding = false;
            this.xrTableCell13.Text = StringLookup.Get(20939);
            this.xrTableCell13.Weight = 1D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.xrTableCell14.Name = StringLookup.Get(17209);
            this.xrTableCell14.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UsePadding = false;
            this.xrTableCell14.Text = StringLookup.Get(20962);
            this.xrTableCell14.Weight = 1D;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell15,
            this.xrTableCell16});
            this.xrTableRow6.Name = StringLookup.Get(20991);
            this.xrTableRow6.Weight = 0.9771696386933757D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.xrTableCell15.Name = StringLookup.Get(17354);
            this.xrTableCell15.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UsePadding = false;
            this.xrTableCell15.Text = StringLookup.Get(21016);
            this.xrTableCell15.Weight = 1D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.xrTableCell16.Name = StringLookup.Get(17381);
            this.xrTableCell16.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.StylePriority.UsePadding = false;
            this.xrTableCell16.Text = StringLookup.Get(21035);
            this.xrTableCell16.Weight = 1D;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell17,
            this.xrTableCell18});
            this.xrTableRow7.Name = StringLookup.Get(21054);
            this.xrTableRow7.Weight = 0.9885845058100102D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell17.Name = StringLookup.Get(17408);
            this.xrTableCell17.Padding = new PaddingInfo(1, 1, 1, 1, 100F);
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UsePadding = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = StringLookup.Get(21079);
            this.xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.xrTableCell17.Weight = 1D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.Name = StringLookup.Get(17435);
            this.xrTableCell18.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell18.StylePriority.UsePadding = false;
            this.xrTableCell18.Weight = 1D;
            // 
            // xrLabel5
            // 
            this.xrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28769))});
            this.xrLabel5.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel5.LocationFloat = new PointFloat(25.25187F, 51F);
            this.xrLabel5.Name = StringLookup.Get(7142);
            this.xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(316.3195F, 23F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.Text = StringLookup.Get(7142);
            // 
            // xrLabel13
            // 
            this.xrLabel13.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrLabel13.LocationFloat = new PointFloat(596.9999F, 0F);
            this.xrLabel13.Name = StringLookup.Get(6778);
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(126.0415F, 20.91665F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = StringLookup.Get(19789);
            this.xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel15
            // 
            this.xrLabel15.Font = new DXFont(StringLookup.Get(5930), 7F);
            this.xrLabel15.LocationFloat = new PointFloat(651.3751F, 25.91665F);
            this.xrLabel15.Multiline = true;
            this.xrLabel15.Name = StringLookup.Get(6654);
            this.xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel15.SizeF = new SizeF(145.6249F, 10.91665F);
            this.xrLabel15.StylePriority.UseFont = false;
            this.xrLabel15.StylePriority.UseTextAlignment = false;
            this.xrLabel15.Text = StringLookup.Get(28796);
            this.xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
            this.xrLabel3,
            this.xrLabel1,
            this.xrLabel2,
            this.xrPictureBox1});
            this.PageHeader.HeightF = 87.5F;
            this.PageHeader.Name = StringLookup.Get(13682);
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrTable4});
            this.GroupHeader2.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(28606), XRColumnSortOrder.Descending)});
            this.GroupHeader2.HeightF = 20.00001F;
            this.GroupHeader2.Name = StringLookup.Get(6614);
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrTable4
            // 
            this.xrTable4.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTable4.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable4.Name = StringLookup.Get(11838);
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow8});
            this.xrTable4.SizeF = new SizeF(797F, 20F);
            this.xrTable4.StylePriority.UseBackColor = false;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell19,
            this.xrTableCell20,
            this.xrTableCell21,
            this.xrTableCell22,
            this.xrTableCell23,
            this.xrTableCell24});
            this.xrTableRow8.Name = StringLookup.Get(11501);
            this.xrTableRow8.Weight = 11.5D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell19.Name = StringLookup.Get(12719);
            this.xrTableCell19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.StylePriority.UsePadding = false;
            this.xrTableCell19.StylePriority.UseTextAlignment = false;
            this.xrTableCell19.Text = StringLookup.Get(15246);
            this.xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell19.Weight = 0.2518891687657431D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell20.Name = StringLookup.Get(12746);
            this.xrTableCell20.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UsePadding = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.Text = StringLookup.Get(21375);
            this.xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell20.Weight = 0.2518891687657431D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell21.Name = StringLookup.Get(12927);
            this.xrTableCell21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UsePadding = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.Text = StringLookup.Get(21366);
            this.xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell21.Weight = 0.2518891687657431D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell22.Name = StringLookup.Get(12424);
            this.xrTableCell22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UsePadding = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.Text = StringLookup.Get(28849);
            this.xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell22.Weight = 0.2518891687657431D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell23.Name = StringLookup.Get(7914);
            this.xrTableCell23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.StylePriority.UsePadding = false;
            this.xrTableCell23.StylePriority.UseTextAlignment = false;
            this.xrTableCell23.Text = StringLookup.Get(28862);
            this.xrTableCell23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell23.Weight = 0.2518891687657431D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell24.Name = StringLookup.Get(7972);
            this.xrTableCell24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UsePadding = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.Text = StringLookup.Get(15330);
            this.xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell24.Weight = 0.2518891687657431D;
            // 
            // calculatedField1
            // 
            this.calculatedField1.DataMember = StringLookup.Get(14412);
            this.calculatedField1.DisplayName = StringLookup.Get(28875);
            this.calculatedField1.Expression = StringLookup.Get(28902);
            this.calculatedField1.FieldType = FieldType.Decimal;
            this.calculatedField1.Name = StringLookup.Get(28875);
            // 
            // calculatedField2
            // 
            this.calculatedField2.DataMember = StringLookup.Get(14412);
            this.calculatedField2.Expression = StringLookup.Get(28999);
            this.calculatedField2.FieldType = FieldType.Decimal;
            this.calculatedField2.Name = StringLookup.Get(29098);
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.Name = StringLookup.Get(10372);
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new Band[] {
            this.Detail1,
            this.DetailReport1,
            this.GroupHeader3,
            this.GroupFooter1,
            this.GroupHeader4});
            this.DetailReport.DataMember = StringLookup.Get(29123);
            this.DetailReport.DataSource = this.objectDataSource1;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = StringLookup.Get(8476);
            // 
            // Detail1
            // 
            this.Detail1.HeightF = 0F;
            this.Detail1.Name = StringLookup.Get(8503);
            this.Detail1.BeforePrint += new BeforePrintEventHandler(this.xrLabel29_BeforePrint);
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new Band[] {
            this.Detail2});
            this.DetailReport1.DataMember = StringLookup.Get(29132);
            this.DetailReport1.DataSource = this.objectDataSource1;
            this.DetailReport1.Level = 0;
            this.DetailReport1.Name = StringLookup.Get(9522);
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.Detail2.HeightF = 20.83333F;
            this.Detail2.Name = StringLookup.Get(9549);
            this.Detail2.SortFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(15246), XRColumnSortOrder.Ascending)});
            this.Detail2.SubBands.AddRange(new SubBand[] {
            this.SubBand1});
            // 
            // SubBand1
            // 
            this.SubBand1.Controls.AddRange(new XRControl[] {
            this.xrRichText1});
            this.SubBand1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.SubBand1.HeightF = 23F;
            this.SubBand1.Name = StringLookup.Get(7570);
            // 
            // xrRichText1
            // 
            this.xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
            this.xrRichText1.Font = new DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText1.LocationFloat = new PointFloat(0F, 0F);
            this.xrRichText1.Name = StringLookup.Get(11394);
            this.xrRichText1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText1.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.xrRichText1.SizeF = new SizeF(796.9996F, 23F);
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Billing.ConsolidateInvoiceViewModel);
            this.objectDataSource1.Name = StringLookup.Get(29167);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new XRControl[] {
            this.xrLabel7});
            this.GroupHeader3.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(29210), XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 23F;
            this.GroupHeader3.Level = 1;
            this.GroupHeader3.Name = StringLookup.Get(6897);
            // 
            // xrLabel7
            // 
            this.xrLabel7.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14387))});
            this.xrLabel7.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel7.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel7.Name = StringLookup.Get(6822);
            this.xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(411.2917F, 23F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = StringLookup.Get(6822);
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrLabel10,
            this.xrLabel8});
            this.GroupFooter1.HeightF = 20F;
            this.GroupFooter1.Level = 1;
            this.GroupFooter1.Name = StringLookup.Get(29231);
            // 
            // xrLabel10
            // 
            this.xrLabel10.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel10.LocationFloat = new PointFloat(132.8335F, 0F);
            this.xrLabel10.Name = StringLookup.Get(6922);
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(590.2078F, 20F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = StringLookup.Get(29278);
            this.xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel8
            // 
            this.xrLabel8.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(29323))});
            this.xrLabel8.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel8.LocationFloat = new PointFloat(723.0414F, 0F);
            this.xrLabel8.Name = StringLookup.Get(7338);
            this.xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(73.95837F, 20F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = SummaryRunning.Group;
            this.xrLabel8.Summary = xrSummary2;
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrLabel8.TextFormatString = StringLookup.Get(20142);
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(28606), XRColumnSortOrder.None)});
            this.GroupHeader4.HeightF = 0F;
            this.GroupHeader4.Name = StringLookup.Get(7313);
            // 
            // calculatedField3
            // 
            this.calculatedField3.DataMember = StringLookup.Get(29132);
            this.calculatedField3.Expression = StringLookup.Get(29358);
            this.calculatedField3.Name = StringLookup.Get(29538);
            // 
            // calculatedField4
            // 
            this.calculatedField4.DataMember = StringLookup.Get(29132);
            this.calculatedField4.Expression = StringLookup.Get(29561);
            this.calculatedField4.Name = StringLookup.Get(29743);
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Controls.AddRange(new XRControl[] {
            this.xrLabel11,
            this.xrLabel9});
            this.GroupFooter2.HeightF = 23.95833F;
            this.GroupFooter2.Name = StringLookup.Get(11013);
            // 
            // xrLabel11
            // 
            this.xrLabel11.BackColor = Color.FromArgb(189, 217, 247);
            this.xrLabel11.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel11.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel11.Name = StringLookup.Get(7414);
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(723.0414F, 20.00001F);
            this.xrLabel11.StylePriority.UseBackColor = false;
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = StringLookup.Get(29766);
            this.xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel9
            // 
            this.xrLabel9.BackColor = Color.FromArgb(189, 217, 247);
            this.xrLabel9.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28635))});
            this.xrLabel9.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel9.LocationFloat = new PointFloat(723.0413F, 0F);
            this.xrLabel9.Name = StringLookup.Get(7262);
            this.xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new SizeF(73.95837F, 20F);
            this.xrLabel9.StylePriority.UseBackColor = false;
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = SummaryRunning.Group;
            this.xrLabel9.Summary = xrSummary3;
            this.xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrLabel9.TextFormatString = StringLookup.Get(20142);
            // 
            // reportLogoLocationParameter
            // 
            this.reportLogoLocationParameter.Description = ReportParameterExpress.ReportLogoLocation;
            this.reportLogoLocationParameter.Name = ReportParameterExpress.ReportLogoLocation;
            this.reportLogoLocationParameter.ValueInfo = StringLookup.Get(2899);
            this.reportLogoLocationParameter.Visible = false;
            // 
            // InvoiceConsolidate
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.PageHeader,
            this.GroupHeader2,
            this.DetailReport,
            this.GroupFooter2});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.calculatedField1,
            this.calculatedField2,
            this.calculatedField3,
            this.calculatedField4});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new Parameter[] {
            this.parameter1,
            this.parameter2,
            this.parameter3,
            this.parameter4,
            this.reportLogoLocationParameter});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1});
            this.Version = StringLookup.Get(14244);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
