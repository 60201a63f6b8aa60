/*
 * Lays out a DevExpress statement report whose ObjectDataSource is typed to
 * ConsolidatedInvoiceDTO. It has a page header with logo and title, a customer group header that
 * repeats on every page and breaks the page after it, and nested detail reports for invoices and
 * their lines with group-running totals. The constructor builds the whole band tree; callers then
 * pass the logo to SetLogo, which reads the hidden LogoAlignment parameter, so that parameter must
 * keep that exact name. A summary-row handler keeps its own running total in a field.
 */
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class Statements3 : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Running sum of InvoiceTotal values added by xrLabel4_SummaryRowChanged; nothing in this
        /// class resets it, so it keeps growing across every row the handler sees on this report
        /// instance.
        /// </summary>
        double s;
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel headerInfoLabel2;
        private XRLabel headerInfoLabel1;
        private XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private XRLabel titleLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo dateInfo;
        private XRLabel footerLabel;
        private GroupHeaderBand customerGroupHeader;
        private XRLabel customerNameLabel;
        private XRTable remittanceTable;
        private XRTableRow remittanceTitleRow;
        private XRTableCell remittanceTitleCell;
        private XRTableRow optionsRow;
        private XRTableCell optionsCell;
        private XRTable optionsTable;
        private XRTableRow optionsTableRow;
        private XRTableCell optionCell1;
        private XRTableCell optionCell2;
        private XRTableCell optionCell3;
        private XRTableCell optionCell4;
        private XRTableRow remittanceRow3;
        private XRTableCell remittanceCell3a;
        private XRTableCell remittanceCell3b;
        private XRTableRow remittanceRow4;
        private XRTableCell remittanceCell4a;
        private XRTableCell remittanceCell4b;
        private XRTableRow remittanceRow5;
        private XRTableCell remittanceCell5a;
        private XRTableCell remittanceCell5b;
        private XRLabel customerAddressLabel1;
        private XRShape optionShape2;
        private GroupFooterBand customerGroupFooter;
        private XRShape optionShape1;
        private XRShape optionShape3;
        private XRShape optionShape4;
        private XRPictureBox optionPicture1;
        private XRPictureBox optionPicture2;
        private XRPictureBox optionPicture3;
        private XRPictureBox optionPicture4;
        private PageHeaderBand PageHeader;
        private GroupHeaderBand columnHeaderGroup;
        private XRTable columnHeaderTable;
        private XRTableRow columnHeaderRow;
        private XRTableCell columnHeaderCell1;
        private XRTableCell columnHeaderCell2;
        private XRTableCell columnHeaderCell3;
        private XRTableCell columnHeaderCell4;
        private DetailReportBand invoicesDetailReport;
        private DetailBand invoicesDetail;
        private XRTableCell columnHeaderCell5;
        private XRTableCell columnHeaderCell6;
        private XRControlStyle oddRowStyle;
        private DevExpress.XtraReports.Parameters.Parameter hiddenParameter;
        private XRLabel customerAddressLabel2;
        private DevExpress.XtraReports.Parameters.Parameter logoAlignmentParameter;
        private DetailReportBand invoiceLinesDetailReport;
        private DetailBand invoiceLinesDetail;
        private XRTable invoiceLinesTable;
        private XRTableRow invoiceLinesRow;
        private XRTableCell invoiceLineCell1;
        private XRTableCell invoiceLineCell2;
        private XRTableCell invoiceLineCell3;
        private XRTableCell invoiceLineCell4;
        private XRTableCell invoiceLineCell5;
        private XRTableCell invoiceLineCell6;
        private ObjectDataSource objectDataSource1;
        private GroupHeaderBand invoiceGroupHeader;
        private XRLabel invoiceHeaderLabel;
        private SubBand notesSubBand;
        private XRRichText notesRichText;
        private XRLabel groupHeaderNoteLabel;
        private XRLabel balanceCaptionLabel;
        private XRLabel balanceLabel;
        private GroupFooterBand invoiceGroupFooter;
        private XRLabel invoiceTotalLabel;
        private XRLabel invoiceTotalCaptionLabel;
        private XRLabel footerCaptionLabel;
        private XRLabel footerTotalLabel;

        public Statements3()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Puts the image in the page-header picture box and picks its alignment from the
        /// LogoAlignment parameter.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            this.xrPictureBox1.Image = (System.Drawing.Image)image;
            // Null-conditional access turns a missing parameter or a null value into a null
            // string, which matches neither test below and so yields MiddleCenter.
            string alignment = Parameters["LogoAlignment"]?.Value?.ToString();
            // The exact, case-sensitive string "right" gives MiddleRight and the looked-up string
            // gives MiddleLeft; anything else centres the logo.
            this.xrPictureBox1.ImageAlignment =
                alignment == StringLookup.Get(2855) ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft :
                alignment == "right" ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight :
                DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }
        private void xrLabel4_SummaryRowChanged(object sender, CancelEventArgs e)
        {
            s += Convert.ToDouble(((XRLabel)sender).Report.GetCurrentColumnValue("InvoiceTotal"));
            ((XRLabel)sender).Text = string.Format("{0}", Math.Round(s, 2).ToString(StringLookup.Get(28188)));
        }

        protected override void Dispose(bool disposing)
        {
            // components is only created when container-owned components exist, so the null check
            // avoids disposing nothing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, nests it into its band and registers the data source, parameters
        /// and odd-row style between BeginInit and EndInit, so layout is applied as one batch. The
        /// customer group header is Level 1 and the column header group Level 0 on the same group
        /// field, so the column captions print below the customer block. The page number runs on
        /// the customer group, so numbering restarts for each customer.
        /// </summary>
        private void InitializeComponent()
        {
            XRSummary xrSummary1 = new XRSummary();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Statements3));
            ShapeRectangle shapeRectangle1 = new ShapeRectangle();
            ShapeRectangle shapeRectangle2 = new ShapeRectangle();
            ShapeRectangle shapeRectangle3 = new ShapeRectangle();
            ShapeRectangle shapeRectangle4 = new ShapeRectangle();
            XRSummary xrSummary2 = new XRSummary();
            XRSummary xrSummary3 = new XRSummary();
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.headerInfoLabel2 = new XRLabel();
            this.headerInfoLabel1 = new XRLabel();
            this.parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrPictureBox1 = new XRPictureBox();
            this.titleLabel = new XRLabel();
            this.BottomMargin = new BottomMarginBand();
            this.pageNumberInfo = new XRPageInfo();
            this.customerGroupHeader = new GroupHeaderBand();
            this.groupHeaderNoteLabel = new XRLabel();
            this.balanceCaptionLabel = new XRLabel();
            this.balanceLabel = new XRLabel();
            this.customerAddressLabel2 = new XRLabel();
            this.customerAddressLabel1 = new XRLabel();
            this.remittanceTable = new XRTable();
            this.remittanceTitleRow = new XRTableRow();
            this.remittanceTitleCell = new XRTableCell();
            this.optionsRow = new XRTableRow();
            this.optionsCell = new XRTableCell();
            this.optionsTable = new XRTable();
            this.optionsTableRow = new XRTableRow();
            this.optionCell1 = new XRTableCell();
            this.optionPicture1 = new XRPictureBox();
            this.optionShape1 = new XRShape();
            this.optionCell2 = new XRTableCell();
            this.optionPicture2 = new XRPictureBox();
            this.optionShape2 = new XRShape();
            this.optionCell3 = new XRTableCell();
            this.optionPicture3 = new XRPictureBox();
            this.optionShape3 = new XRShape();
            this.optionCell4 = new XRTableCell();
            this.optionPicture4 = new XRPictureBox();
            this.optionShape4 = new XRShape();
            this.remittanceRow3 = new XRTableRow();
            this.remittanceCell3a = new XRTableCell();
            this.remittanceCell3b = new XRTableCell();
            this.remittanceRow4 = new XRTableRow();
            this.remittanceCell4a = new XRTableCell();
            this.remittanceCell4b = new XRTableCell();
            this.remittanceRow5 = new XRTableRow();
            this.remittanceCell5a = new XRTableCell();
            this.remittanceCell5b = new XRTableCell();
            this.customerNameLabel = new XRLabel();
            this.dateInfo = new XRPageInfo();
            this.footerLabel = new XRLabel();
            this.parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.customerGroupFooter = new GroupFooterBand();
            this.footerTotalLabel = new XRLabel();
            this.footerCaptionLabel = new XRLabel();
            this.PageHeader = new PageHeaderBand();
            this.columnHeaderGroup = new GroupHeaderBand();
            this.columnHeaderTable = new XRTable();
            this.columnHeaderRow = new XRTableRow();
            this.columnHeaderCell1 = new XRTableCell();
            this.columnHeaderCell2 = new XRTableCell();
            this.columnHeaderCell3 = new XRTableCell();
            this.columnHeaderCell4 = new XRTableCell();
            this.columnHeaderCell5 = new XRTableCell();
            this.columnHeaderCell6 = new XRTableCell();
            this.invoicesDetailReport = new DetailReportBand();
            this.invoicesDetail = new DetailBand();
            this.invoiceLinesDetailReport = new DetailReportBand();
            this.invoiceLinesDetail = new DetailBand();
            this.invoiceLinesTable = new XRTable();
            this.invoiceLinesRow = new XRTableRow();
            this.invoiceLineCell1 = new XRTableCell();
            this.invoiceLineCell2 = new XRTableCell();
            this.invoiceLineCell3 = new XRTableCell();
            this.invoiceLineCell4 = new XRTableCell();
            this.invoiceLineCell5 = new XRTableCell();
            this.invoiceLineCell6 = new XRTableCell();
            this.notesSubBand = new SubBand();
            this.notesRichText = new XRRichText();
            this.objectDataSource1 = new ObjectDataSource();
            this.invoiceGroupHeader = new GroupHeaderBand();
            this.invoiceHeaderLabel = new XRLabel();
            this.invoiceGroupFooter = new GroupFooterBand();
            this.invoiceTotalLabel = new XRLabel();
            this.invoiceTotalCaptionLabel = new XRLabel();
            this.oddRowStyle = new XRControlStyle();
            this.hiddenParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.logoAlignmentParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((ISupportInitialize)(this.remittanceTable)).BeginInit();
            ((ISupportInitialize)(this.optionsTable)).BeginInit();
            ((ISupportInitialize)(this.columnHeaderTable)).BeginInit();
            ((ISupportInitialize)(this.invoiceLinesTable)).BeginInit();
            ((ISupportInitialize)(this.notesRichText)).BeginInit();
            ((ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.SortFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(15246), XRColumnSortOrder.Ascending)});
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // headerInfoLabel2
            // 
            this.headerInfoLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.headerInfoLabel2.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.headerInfoLabel2.ForeColor = Color.SteelBlue;
            this.headerInfoLabel2.LocationFloat = new PointFloat(4.000012F, 62.04163F);
            this.headerInfoLabel2.Name = StringLookup.Get(5941);
            this.headerInfoLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.headerInfoLabel2.SizeF = new SizeF(347.3056F, 12F);
            this.headerInfoLabel2.StylePriority.UseFont = false;
            this.headerInfoLabel2.StylePriority.UseForeColor = false;
            this.headerInfoLabel2.StylePriority.UseTextAlignment = false;
            this.headerInfoLabel2.Text = StringLookup.Get(5960);
            this.headerInfoLabel2.TextAlignment = TextAlignment.TopCenter;
            // 
            // headerInfoLabel1
            // 
            this.headerInfoLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.headerInfoLabel1.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.headerInfoLabel1.ForeColor = Color.SteelBlue;
            this.headerInfoLabel1.LocationFloat = new PointFloat(4.000012F, 50.04165F);
            this.headerInfoLabel1.Name = StringLookup.Get(6107);
            this.headerInfoLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.headerInfoLabel1.SizeF = new SizeF(347.3056F, 12F);
            this.headerInfoLabel1.StylePriority.UseFont = false;
            this.headerInfoLabel1.StylePriority.UseForeColor = false;
            this.headerInfoLabel1.StylePriority.UseTextAlignment = false;
            this.headerInfoLabel1.TextAlignment = TextAlignment.TopCenter;
            // 
            // parameter1
            // 
            this.parameter1.Description = StringLookup.Get(2347);
            this.parameter1.Name = StringLookup.Get(2347);
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.LocationFloat = new PointFloat(4.000012F, 0F);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(366.0556F, 50F);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new DXFont(StringLookup.Get(6291), 18F);
            this.titleLabel.LocationFloat = new PointFloat(388.5F, 42.04165F);
            this.titleLabel.Name = StringLookup.Get(6314);
            this.titleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new SizeF(408.4998F, 32F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = StringLookup.Get(78432);
            this.titleLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.pageNumberInfo,
            this.dateInfo,
            this.footerLabel});
            this.BottomMargin.HeightF = 56F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.pageNumberInfo.LocationFloat = new PointFloat(653.2084F, 3.999964F);
            this.pageNumberInfo.Name = StringLookup.Get(6405);
            this.pageNumberInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.RunningBand = this.customerGroupHeader;
            this.pageNumberInfo.SizeF = new SizeF(143.7915F, 18.83335F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = TextAlignment.TopRight;
            this.pageNumberInfo.TextFormatString = StringLookup.Get(6428);
            // 
            // customerGroupHeader
            // 
            this.customerGroupHeader.Controls.AddRange(new XRControl[] {
            this.groupHeaderNoteLabel,
            this.balanceCaptionLabel,
            this.balanceLabel,
            this.customerAddressLabel2,
            this.customerAddressLabel1,
            this.remittanceTable,
            this.customerNameLabel});
            this.customerGroupHeader.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending)});
            this.customerGroupHeader.HeightF = 195.8333F;
            this.customerGroupHeader.Level = 1;
            this.customerGroupHeader.Name = StringLookup.Get(19675);
            this.customerGroupHeader.PageBreak = PageBreak.AfterBand;
            this.customerGroupHeader.RepeatEveryPage = true;
            // 
            // groupHeaderNoteLabel
            // 
            this.groupHeaderNoteLabel.Font = new DXFont(StringLookup.Get(5930), 7F);
            this.groupHeaderNoteLabel.LocationFloat = new PointFloat(651.3751F, 25.91665F);
            this.groupHeaderNoteLabel.Multiline = true;
            this.groupHeaderNoteLabel.Name = StringLookup.Get(6654);
            this.groupHeaderNoteLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.groupHeaderNoteLabel.SizeF = new SizeF(145.6249F, 10.91665F);
            this.groupHeaderNoteLabel.StylePriority.UseFont = false;
            this.groupHeaderNoteLabel.StylePriority.UseTextAlignment = false;
            this.groupHeaderNoteLabel.Text = StringLookup.Get(28796);
            this.groupHeaderNoteLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // balanceCaptionLabel
            // 
            this.balanceCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.balanceCaptionLabel.LocationFloat = new PointFloat(596.9999F, 0F);
            this.balanceCaptionLabel.Name = StringLookup.Get(6822);
            this.balanceCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceCaptionLabel.SizeF = new SizeF(126.0415F, 20.91665F);
            this.balanceCaptionLabel.StylePriority.UseFont = false;
            this.balanceCaptionLabel.StylePriority.UseTextAlignment = false;
            this.balanceCaptionLabel.Text = StringLookup.Get(19789);
            this.balanceCaptionLabel.TextAlignment = TextAlignment.MiddleRight;
            // 
            // balanceLabel
            // 
            this.balanceLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78473))});
            this.balanceLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.balanceLabel.LocationFloat = new PointFloat(723.0413F, 0F);
            this.balanceLabel.Name = StringLookup.Get(7016);
            this.balanceLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceLabel.SizeF = new SizeF(73.95868F, 20.91665F);
            this.balanceLabel.StylePriority.UseFont = false;
            this.balanceLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = SummaryRunning.Group;
            this.balanceLabel.Summary = xrSummary1;
            this.balanceLabel.TextAlignment = TextAlignment.MiddleRight;
            this.balanceLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // customerAddressLabel2
            // 
            this.customerAddressLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78544))});
            this.customerAddressLabel2.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.customerAddressLabel2.LocationFloat = new PointFloat(25.25187F, 75.62501F);
            this.customerAddressLabel2.Multiline = true;
            this.customerAddressLabel2.Name = StringLookup.Get(7384);
            this.customerAddressLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.customerAddressLabel2.SizeF = new SizeF(316.3195F, 18F);
            this.customerAddressLabel2.StylePriority.UseFont = false;
            // 
            // customerAddressLabel1
            // 
            this.customerAddressLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78595))});
            this.customerAddressLabel1.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.customerAddressLabel1.LocationFloat = new PointFloat(25.25187F, 57.62501F);
            this.customerAddressLabel1.Name = StringLookup.Get(6710);
            this.customerAddressLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.customerAddressLabel1.SizeF = new SizeF(316.32F, 18F);
            this.customerAddressLabel1.StylePriority.UseFont = false;
            this.customerAddressLabel1.Text = StringLookup.Get(6710);
            // 
            // remittanceTable
            // 
            this.remittanceTable.BorderColor = Color.Silver;
            this.remittanceTable.Borders = BorderSide.All;
            this.remittanceTable.BorderWidth = 0.5F;
            this.remittanceTable.LocationFloat = new PointFloat(426.5084F, 38.95827F);
            this.remittanceTable.Name = StringLookup.Get(7650);
            this.remittanceTable.Rows.AddRange(new XRTableRow[] {
            this.remittanceTitleRow,
            this.optionsRow,
            this.remittanceRow3,
            this.remittanceRow4,
            this.remittanceRow5});
            this.remittanceTable.SizeF = new SizeF(365.4915F, 152.0834F);
            this.remittanceTable.StylePriority.UseBorderColor = false;
            this.remittanceTable.StylePriority.UseBorders = false;
            this.remittanceTable.StylePriority.UseBorderWidth = false;
            // 
            // remittanceTitleRow
            // 
            this.remittanceTitleRow.Cells.AddRange(new XRTableCell[] {
            this.remittanceTitleCell});
            this.remittanceTitleRow.Name = StringLookup.Get(7667);
            this.remittanceTitleRow.Weight = 0.6575344218122801D;
            // 
            // remittanceTitleCell
            // 
            this.remittanceTitleCell.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.remittanceTitleCell.Name = StringLookup.Get(7690);
            this.remittanceTitleCell.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.remittanceTitleCell.StylePriority.UseFont = false;
            this.remittanceTitleCell.StylePriority.UsePadding = false;
            this.remittanceTitleCell.StylePriority.UseTextAlignment = false;
            this.remittanceTitleCell.Text = StringLookup.Get(20539);
            this.remittanceTitleCell.TextAlignment = TextAlignment.MiddleLeft;
            this.remittanceTitleCell.Weight = 2D;
            // 
            // optionsRow
            // 
            this.optionsRow.Cells.AddRange(new XRTableCell[] {
            this.optionsCell});
            this.optionsRow.Name = StringLookup.Get(12364);
            this.optionsRow.Weight = 1.4273971266929495D;
            // 
            // optionsCell
            // 
            this.optionsCell.Controls.AddRange(new XRControl[] {
            this.optionsTable});
            this.optionsCell.Name = StringLookup.Get(7762);
            this.optionsCell.Weight = 2D;
            // 
            // optionsTable
            // 
            this.optionsTable.LocationFloat = new PointFloat(2.991486F, 0F);
            this.optionsTable.Name = StringLookup.Get(17839);
            this.optionsTable.Rows.AddRange(new XRTableRow[] {
            this.optionsTableRow});
            this.optionsTable.SizeF = new SizeF(352.5001F, 38.66665F);
            // 
            // optionsTableRow
            // 
            this.optionsTableRow.BorderColor = Color.Transparent;
            this.optionsTableRow.Cells.AddRange(new XRTableCell[] {
            this.optionCell1,
            this.optionCell2,
            this.optionCell3,
            this.optionCell4});
            this.optionsTableRow.Name = StringLookup.Get(18200);
            this.optionsTableRow.StylePriority.UseBorderColor = false;
            this.optionsTableRow.Weight = 1.546666023763119D;
            // 
            // optionCell1
            // 
            this.optionCell1.Controls.AddRange(new XRControl[] {
            this.optionPicture1,
            this.optionShape1});
            this.optionCell1.Name = StringLookup.Get(7724);
            this.optionCell1.Weight = 1D;
            // 
            // optionPicture1
            // 
            this.optionPicture1.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.optionPicture1.LocationFloat = new PointFloat(10F, 5.333324F);
            this.optionPicture1.Name = StringLookup.Get(20678);
            this.optionPicture1.SizeF = new SizeF(50F, 28F);
            this.optionPicture1.Sizing = ImageSizeMode.StretchImage;
            // 
            // optionShape1
            // 
            this.optionShape1.BorderWidth = 1F;
            this.optionShape1.LocationFloat = new PointFloat(63.25012F, 11.99999F);
            this.optionShape1.Name = StringLookup.Get(17337);
            this.optionShape1.Shape = shapeRectangle1;
            this.optionShape1.SizeF = new SizeF(20.13889F, 16.66667F);
            this.optionShape1.StylePriority.UseBorderWidth = false;
            // 
            // optionCell2
            // 
            this.optionCell2.Controls.AddRange(new XRControl[] {
            this.optionPicture2,
            this.optionShape2});
            this.optionCell2.Name = StringLookup.Get(7796);
            this.optionCell2.Weight = 1D;
            // 
            // optionPicture2
            // 
            this.optionPicture2.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27543)));
            this.optionPicture2.LocationFloat = new PointFloat(9.999969F, 5.333324F);
            this.optionPicture2.Name = StringLookup.Get(27594);
            this.optionPicture2.SizeF = new SizeF(50F, 28F);
            this.optionPicture2.Sizing = ImageSizeMode.StretchImage;
            // 
            // optionShape2
            // 
            this.optionShape2.BorderWidth = 1F;
            this.optionShape2.LocationFloat = new PointFloat(64.22729F, 11.99999F);
            this.optionShape2.Name = StringLookup.Get(16876);
            this.optionShape2.Shape = shapeRectangle2;
            this.optionShape2.SizeF = new SizeF(20.13889F, 16.66667F);
            this.optionShape2.StylePriority.UseBorderWidth = false;
            // 
            // optionCell3
            // 
            this.optionCell3.Controls.AddRange(new XRControl[] {
            this.optionPicture3,
            this.optionShape3});
            this.optionCell3.Name = StringLookup.Get(17487);
            this.optionCell3.Weight = 1D;
            // 
            // optionPicture3
            // 
            this.optionPicture3.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27621)));
            this.optionPicture3.LocationFloat = new PointFloat(6.389872F, 5.333324F);
            this.optionPicture3.Name = StringLookup.Get(27672);
            this.optionPicture3.SizeF = new SizeF(50F, 28F);
            this.optionPicture3.Sizing = ImageSizeMode.StretchImage;
            // 
            // optionShape3
            // 
            this.optionShape3.BorderWidth = 1F;
            this.optionShape3.LocationFloat = new PointFloat(60.4407F, 11.99999F);
            this.optionShape3.Name = StringLookup.Get(16848);
            this.optionShape3.Shape = shapeRectangle3;
            this.optionShape3.SizeF = new SizeF(20.13889F, 16.66667F);
            this.optionShape3.StylePriority.UseBorderWidth = false;
            // 
            // optionCell4
            // 
            this.optionCell4.Controls.AddRange(new XRControl[] {
            this.optionPicture4,
            this.optionShape4});
            this.optionCell4.Name = StringLookup.Get(17545);
            this.optionCell4.Weight = 0.9852605256781558D;
            // 
            // optionPicture4
            // 
            this.optionPicture4.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27699)));
            this.optionPicture4.LocationFloat = new PointFloat(9.999911F, 5.333324F);
            this.optionPicture4.Name = StringLookup.Get(27750);
            this.optionPicture4.SizeF = new SizeF(50F, 28F);
            this.optionPicture4.Sizing = ImageSizeMode.StretchImage;
            // 
            // optionShape4
            // 
            this.optionShape4.BorderWidth = 1F;
            this.optionShape4.LocationFloat = new PointFloat(64.99994F, 11.99999F);
            this.optionShape4.Name = StringLookup.Get(16831);
            this.optionShape4.Shape = shapeRectangle4;
            this.optionShape4.SizeF = new SizeF(20.13889F, 16.66667F);
            this.optionShape4.StylePriority.UseBorderWidth = false;
            // 
            // remittanceRow3
            // 
            this.remittanceRow3.Cells.AddRange(new XRTableCell[] {
            this.remittanceCell3a,
            this.remittanceCell3b});
            this.remittanceRow3.Name = StringLookup.Get(12069);
            this.remittanceRow3.Weight = 0.9493143069913844D;
            // 
            // remittanceCell3a
            // 
            this.remittanceCell3a.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.remittanceCell3a.Name = StringLookup.Get(17129);
            this.remittanceCell3a.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.remittanceCell3a.StylePriority.UseFont = false;
            this.remittanceCell3a.StylePriority.UsePadding = false;
            this.remittanceCell3a.Text = StringLookup.Get(20939);
            this.remittanceCell3a.Weight = 1D;
            // 
            // remittanceCell3b
            // 
            this.remittanceCell3b.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.remittanceCell3b.Name = StringLookup.Get(17209);
            this.remittanceCell3b.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.remittanceCell3b.StylePriority.UseFont = false;
            this.remittanceCell3b.StylePriority.UsePadding = false;
            this.remittanceCell3b.Text = StringLookup.Get(20962);
            this.remittanceCell3b.Weight = 1D;
            // 
            // remittanceRow4
            // 
            this.remittanceRow4.Cells.AddRange(new XRTableCell[] {
            this.remittanceCell4a,
            this.remittanceCell4b});
            this.remittanceRow4.Name = StringLookup.Get(20991);
            this.remittanceRow4.Weight = 0.9771696386933757D;
            // 
            // remittanceCell4a
            // 
            this.remittanceCell4a.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.remittanceCell4a.Name = StringLookup.Get(17354);
            this.remittanceCell4a.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.remittanceCell4a.StylePriority.UseFont = false;
            this.remittanceCell4a.StylePriority.UsePadding = false;
            this.remittanceCell4a.Text = StringLookup.Get(21016);
            this.remittanceCell4a.Weight = 1D;
            // 
            // remittanceCell4b
            // 
            this.remittanceCell4b.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.remittanceCell4b.Name = StringLookup.Get(17381);
            this.remittanceCell4b.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.remittanceCell4b.StylePriority.UseFont = false;
            this.remittanceCell4b.StylePriority.UsePadding = false;
            this.remittanceCell4b.Text = StringLookup.Get(21035);
            this.remittanceCell4b.Weight = 1D;
            // 
            // remittanceRow5
            // 
            this.remittanceRow5.Cells.AddRange(new XRTableCell[] {
            this.remittanceCell5a,
            this.remittanceCell5b});
            this.remittanceRow5.Name = StringLookup.Get(21054);
            this.remittanceRow5.Weight = 0.9885845058100102D;
            // 
            // remittanceCell5a
            // 
            this.remittanceCell5a.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.remittanceCell5a.Name = StringLookup.Get(17408);
            this.remittanceCell5a.Padding = new PaddingInfo(1, 1, 1, 1, 100F);
            this.remittanceCell5a.StylePriority.UseFont = false;
            this.remittanceCell5a.StylePriority.UsePadding = false;
            this.remittanceCell5a.StylePriority.UseTextAlignment = false;
            this.remittanceCell5a.Text = StringLookup.Get(21079);
            this.remittanceCell5a.TextAlignment = TextAlignment.BottomRight;
            this.remittanceCell5a.Weight = 1D;
            // 
            // remittanceCell5b
            // 
            this.remittanceCell5b.Name = StringLookup.Get(17435);
            this.remittanceCell5b.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.remittanceCell5b.StylePriority.UsePadding = false;
            this.remittanceCell5b.Weight = 1D;
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78632))});
            this.customerNameLabel.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.customerNameLabel.LocationFloat = new PointFloat(25.25187F, 34.62499F);
            this.customerNameLabel.Name = StringLookup.Get(7142);
            this.customerNameLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.customerNameLabel.SizeF = new SizeF(316.3195F, 23F);
            this.customerNameLabel.StylePriority.UseFont = false;
            this.customerNameLabel.Text = StringLookup.Get(7142);
            // 
            // dateInfo
            // 
            this.dateInfo.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.dateInfo.LocationFloat = new PointFloat(302.1667F, 0F);
            this.dateInfo.Name = StringLookup.Get(6459);
            this.dateInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.dateInfo.PageInfo = PageInfo.DateTime;
            this.dateInfo.SizeF = new SizeF(187.3332F, 22.83331F);
            this.dateInfo.StylePriority.UseFont = false;
            this.dateInfo.StylePriority.UseTextAlignment = false;
            this.dateInfo.TextAlignment = TextAlignment.MiddleCenter;
            this.dateInfo.TextFormatString = StringLookup.Get(6482);
            // 
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.footerLabel.Font = new DXFont(StringLookup.Get(5930), 7F);
            this.footerLabel.ForeColor = Color.SteelBlue;
            this.footerLabel.LocationFloat = new PointFloat(1.589457E-05F, 0F);
            this.footerLabel.Name = StringLookup.Get(6572);
            this.footerLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new SizeF(243.75F, 22.83331F);
            this.footerLabel.StylePriority.UseBackColor = false;
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseForeColor = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // parameter4
            // 
            this.parameter4.Description = StringLookup.Get(2380);
            this.parameter4.Name = StringLookup.Get(2380);
            // 
            // parameter3
            // 
            this.parameter3.Description = StringLookup.Get(2373);
            this.parameter3.Name = StringLookup.Get(2373);
            // 
            // parameter2
            // 
            this.parameter2.Description = StringLookup.Get(2362);
            this.parameter2.Name = StringLookup.Get(2362);
            // 
            // customerGroupFooter
            // 
            this.customerGroupFooter.Controls.AddRange(new XRControl[] {
            this.footerTotalLabel,
            this.footerCaptionLabel});
            this.customerGroupFooter.HeightF = 21.66678F;
            this.customerGroupFooter.Name = StringLookup.Get(21404);
            // 
            // footerTotalLabel
            // 
            this.footerTotalLabel.BackColor = Color.FromArgb(189, 217, 247);
            this.footerTotalLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78473))});
            this.footerTotalLabel.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.footerTotalLabel.LocationFloat = new PointFloat(723.0416F, 0F);
            this.footerTotalLabel.Name = StringLookup.Get(7262);
            this.footerTotalLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.footerTotalLabel.SizeF = new SizeF(73.95837F, 20F);
            this.footerTotalLabel.StylePriority.UseBackColor = false;
            this.footerTotalLabel.StylePriority.UseFont = false;
            this.footerTotalLabel.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = SummaryRunning.Group;
            this.footerTotalLabel.Summary = xrSummary2;
            this.footerTotalLabel.TextAlignment = TextAlignment.MiddleRight;
            this.footerTotalLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // footerCaptionLabel
            // 
            this.footerCaptionLabel.BackColor = Color.FromArgb(189, 217, 247);
            this.footerCaptionLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78663))});
            this.footerCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.footerCaptionLabel.LocationFloat = new PointFloat(0F, 0F);
            this.footerCaptionLabel.Name = StringLookup.Get(7414);
            this.footerCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.footerCaptionLabel.SizeF = new SizeF(723.0414F, 20.00001F);
            this.footerCaptionLabel.StylePriority.UseBackColor = false;
            this.footerCaptionLabel.StylePriority.UseFont = false;
            this.footerCaptionLabel.StylePriority.UseTextAlignment = false;
            this.footerCaptionLabel.TextAlignment = TextAlignment.MiddleRight;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
            this.titleLabel,
            this.headerInfoLabel2,
            this.headerInfoLabel1,
            this.xrPictureBox1});
            this.PageHeader.HeightF = 79.16666F;
            this.PageHeader.Name = StringLookup.Get(13682);
            // 
            // columnHeaderGroup
            // 
            this.columnHeaderGroup.Controls.AddRange(new XRControl[] {
            this.columnHeaderTable});
            this.columnHeaderGroup.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending)});
            this.columnHeaderGroup.HeightF = 25F;
            this.columnHeaderGroup.Name = StringLookup.Get(6614);
            this.columnHeaderGroup.RepeatEveryPage = true;
            // 
            // columnHeaderTable
            // 
            this.columnHeaderTable.BackColor = Color.Gainsboro;
            this.columnHeaderTable.LocationFloat = new PointFloat(0F, 0F);
            this.columnHeaderTable.Name = StringLookup.Get(11838);
            this.columnHeaderTable.Rows.AddRange(new XRTableRow[] {
            this.columnHeaderRow});
            this.columnHeaderTable.SizeF = new SizeF(796.9998F, 25F);
            this.columnHeaderTable.StylePriority.UseBackColor = false;
            // 
            // columnHeaderRow
            // 
            this.columnHeaderRow.Cells.AddRange(new XRTableCell[] {
            this.columnHeaderCell1,
            this.columnHeaderCell2,
            this.columnHeaderCell3,
            this.columnHeaderCell4,
            this.columnHeaderCell5,
            this.columnHeaderCell6});
            this.columnHeaderRow.Name = StringLookup.Get(11501);
            this.columnHeaderRow.Weight = 11.5D;
            // 
            // columnHeaderCell1
            // 
            this.columnHeaderCell1.BackColor = Color.FromArgb(189, 217, 247);
            this.columnHeaderCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.columnHeaderCell1.Name = StringLookup.Get(12719);
            this.columnHeaderCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.columnHeaderCell1.StylePriority.UseBackColor = false;
            this.columnHeaderCell1.StylePriority.UseFont = false;
            this.columnHeaderCell1.StylePriority.UsePadding = false;
            this.columnHeaderCell1.StylePriority.UseTextAlignment = false;
            this.columnHeaderCell1.Text = StringLookup.Get(15246);
            this.columnHeaderCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.columnHeaderCell1.Weight = 0.2518891687657431D;
            // 
            // columnHeaderCell2
            // 
            this.columnHeaderCell2.BackColor = Color.FromArgb(189, 217, 247);
            this.columnHeaderCell2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.columnHeaderCell2.Name = StringLookup.Get(12746);
            this.columnHeaderCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.columnHeaderCell2.StylePriority.UseBackColor = false;
            this.columnHeaderCell2.StylePriority.UseFont = false;
            this.columnHeaderCell2.StylePriority.UsePadding = false;
            this.columnHeaderCell2.StylePriority.UseTextAlignment = false;
            this.columnHeaderCell2.Text = StringLookup.Get(21366);
            this.columnHeaderCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.columnHeaderCell2.Weight = 0.2518891687657431D;
            // 
            // columnHeaderCell3
            // 
            this.columnHeaderCell3.BackColor = Color.FromArgb(189, 217, 247);
            this.columnHeaderCell3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.columnHeaderCell3.Name = StringLookup.Get(12927);
            this.columnHeaderCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.columnHeaderCell3.StylePriority.UseBackColor = false;
            this.columnHeaderCell3.StylePriority.UseFont = false;
            this.columnHeaderCell3.StylePriority.UsePadding = false;
            this.columnHeaderCell3.StylePriority.UseTextAlignment = false;
            this.columnHeaderCell3.Text = StringLookup.Get(21375);
            this.columnHeaderCell3.TextAlignment = TextAlignment.MiddleLeft;
            this.columnHeaderCell3.Weight = 0.2518891687657431D;
            // 
            // columnHeaderCell4
            // 
            this.columnHeaderCell4.BackColor = Color.FromArgb(189, 217, 247);
            this.columnHeaderCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.columnHeaderCell4.Name = StringLookup.Get(12424);
            this.columnHeaderCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.columnHeaderCell4.StylePriority.UseBackColor = false;
            this.columnHeaderCell4.StylePriority.UseFont = false;
            this.columnHeaderCell4.StylePriority.UsePadding = false;
            this.columnHeaderCell4.StylePriority.UseTextAlignment = false;
            this.columnHeaderCell4.Text = StringLookup.Get(28849);
            this.columnHeaderCell4.TextAlignment = TextAlignment.MiddleRight;
            this.columnHeaderCell4.Weight = 0.2518891687657431D;
            // 
            // columnHeaderCell5
            // 
            this.columnHeaderCell5.BackColor = Color.FromArgb(189, 217, 247);
            this.columnHeaderCell5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.columnHeaderCell5.Name = StringLookup.Get(7914);
            this.columnHeaderCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.columnHeaderCell5.StylePriority.UseBackColor = false;
            this.columnHeaderCell5.StylePriority.UseFont = false;
            this.columnHeaderCell5.StylePriority.UsePadding = false;
            this.columnHeaderCell5.StylePriority.UseTextAlignment = false;
            this.columnHeaderCell5.Text = StringLookup.Get(28862);
            this.columnHeaderCell5.TextAlignment = TextAlignment.MiddleRight;
            this.columnHeaderCell5.Weight = 0.2518891687657431D;
            // 
            // columnHeaderCell6
            // 
            this.columnHeaderCell6.BackColor = Color.FromArgb(189, 217, 247);
            this.columnHeaderCell6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.columnHeaderCell6.Name = StringLookup.Get(7972);
            this.columnHeaderCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.columnHeaderCell6.StylePriority.UseBackColor = false;
            this.columnHeaderCell6.StylePriority.UseFont = false;
            this.columnHeaderCell6.StylePriority.UsePadding = false;
            this.columnHeaderCell6.StylePriority.UseTextAlignment = false;
            this.columnHeaderCell6.Text = StringLookup.Get(15330);
            this.columnHeaderCell6.TextAlignment = TextAlignment.MiddleRight;
            this.columnHeaderCell6.Weight = 0.2518891687657431D;
            // 
            // invoicesDetailReport
            // 
            this.invoicesDetailReport.Bands.AddRange(new Band[] {
            this.invoicesDetail,
            this.invoiceLinesDetailReport,
            this.invoiceGroupHeader,
            this.invoiceGroupFooter});
            this.invoicesDetailReport.DataMember = StringLookup.Get(78722);
            this.invoicesDetailReport.DataSource = this.objectDataSource1;
            this.invoicesDetailReport.Level = 0;
            this.invoicesDetailReport.Name = StringLookup.Get(8227);
            // 
            // invoicesDetail
            // 
            this.invoicesDetail.HeightF = 0F;
            this.invoicesDetail.KeepTogether = true;
            this.invoicesDetail.KeepTogetherWithDetailReports = true;
            this.invoicesDetail.Name = StringLookup.Get(8252);
            // 
            // invoiceLinesDetailReport
            // 
            this.invoiceLinesDetailReport.Bands.AddRange(new Band[] {
            this.invoiceLinesDetail});
            this.invoiceLinesDetailReport.DataMember = StringLookup.Get(78743);
            this.invoiceLinesDetailReport.DataSource = this.objectDataSource1;
            this.invoiceLinesDetailReport.Level = 0;
            this.invoiceLinesDetailReport.Name = StringLookup.Get(8476);
            // 
            // invoiceLinesDetail
            // 
            this.invoiceLinesDetail.Controls.AddRange(new XRControl[] {
            this.invoiceLinesTable});
            this.invoiceLinesDetail.HeightF = 20.58334F;
            this.invoiceLinesDetail.Name = StringLookup.Get(8503);
            this.invoiceLinesDetail.SortFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(78417), XRColumnSortOrder.Ascending)});
            this.invoiceLinesDetail.SubBands.AddRange(new SubBand[] {
            this.notesSubBand});
            // 
            // invoiceLinesTable
            // 
            this.invoiceLinesTable.LocationFloat = new PointFloat(25.25186F, 0F);
            this.invoiceLinesTable.Name = StringLookup.Get(11484);
            this.invoiceLinesTable.OddStyleName = StringLookup.Get(10372);
            this.invoiceLinesTable.Rows.AddRange(new XRTableRow[] {
            this.invoiceLinesRow});
            this.invoiceLinesTable.SizeF = new SizeF(771.748F, 20F);
            // 
            // invoiceLinesRow
            // 
            this.invoiceLinesRow.Cells.AddRange(new XRTableCell[] {
            this.invoiceLineCell1,
            this.invoiceLineCell2,
            this.invoiceLineCell3,
            this.invoiceLineCell4,
            this.invoiceLineCell5,
            this.invoiceLineCell6});
            this.invoiceLinesRow.Name = StringLookup.Get(11160);
            this.invoiceLinesRow.Weight = 9.2D;
            // 
            // invoiceLineCell1
            // 
            this.invoiceLineCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(32026)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(77839)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(77969))});
            this.invoiceLineCell1.Font = new DXFont(StringLookup.Get(5930), 8.75F);
            this.invoiceLineCell1.Name = StringLookup.Get(8144);
            this.invoiceLineCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceLineCell1.StylePriority.UseFont = false;
            this.invoiceLineCell1.StylePriority.UsePadding = false;
            this.invoiceLineCell1.StylePriority.UseTextAlignment = false;
            this.invoiceLineCell1.Text = StringLookup.Get(8144);
            this.invoiceLineCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.invoiceLineCell1.Weight = 0.20400459130760076D;
            // 
            // invoiceLineCell2
            // 
            this.invoiceLineCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31830)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(77839)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(77969))});
            this.invoiceLineCell2.Font = new DXFont(StringLookup.Get(5930), 8.75F);
            this.invoiceLineCell2.Name = StringLookup.Get(11732);
            this.invoiceLineCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceLineCell2.StylePriority.UseFont = false;
            this.invoiceLineCell2.StylePriority.UsePadding = false;
            this.invoiceLineCell2.StylePriority.UseTextAlignment = false;
            this.invoiceLineCell2.Text = StringLookup.Get(11732);
            this.invoiceLineCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.invoiceLineCell2.Weight = 0.2518891687657431D;
            // 
            // invoiceLineCell3
            // 
            this.invoiceLineCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(77839)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(77969))});
            this.invoiceLineCell3.Font = new DXFont(StringLookup.Get(5930), 8.75F);
            this.invoiceLineCell3.Name = StringLookup.Get(11759);
            this.invoiceLineCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceLineCell3.StylePriority.UseFont = false;
            this.invoiceLineCell3.StylePriority.UsePadding = false;
            this.invoiceLineCell3.StylePriority.UseTextAlignment = false;
            this.invoiceLineCell3.Text = StringLookup.Get(11759);
            this.invoiceLineCell3.TextAlignment = TextAlignment.MiddleLeft;
            this.invoiceLineCell3.Weight = 0.2518891687657431D;
            // 
            // invoiceLineCell4
            // 
            this.invoiceLineCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78086)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(77839)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(77969))});
            this.invoiceLineCell4.Font = new DXFont(StringLookup.Get(5930), 8.75F);
            this.invoiceLineCell4.Name = StringLookup.Get(11786);
            this.invoiceLineCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceLineCell4.StylePriority.UseFont = false;
            this.invoiceLineCell4.StylePriority.UsePadding = false;
            this.invoiceLineCell4.StylePriority.UseTextAlignment = false;
            this.invoiceLineCell4.TextAlignment = TextAlignment.MiddleRight;
            this.invoiceLineCell4.TextFormatString = StringLookup.Get(20142);
            this.invoiceLineCell4.Weight = 0.2518891687657431D;
            // 
            // invoiceLineCell5
            // 
            this.invoiceLineCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78115)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(77839)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(77969))});
            this.invoiceLineCell5.Font = new DXFont(StringLookup.Get(5930), 8.75F);
            this.invoiceLineCell5.Name = StringLookup.Get(7830);
            this.invoiceLineCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceLineCell5.StylePriority.UseFont = false;
            this.invoiceLineCell5.StylePriority.UsePadding = false;
            this.invoiceLineCell5.StylePriority.UseTextAlignment = false;
            this.invoiceLineCell5.TextAlignment = TextAlignment.MiddleRight;
            this.invoiceLineCell5.TextFormatString = StringLookup.Get(20142);
            this.invoiceLineCell5.Weight = 0.2518891687657431D;
            // 
            // invoiceLineCell6
            // 
            this.invoiceLineCell6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(77839)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(77969))});
            this.invoiceLineCell6.Font = new DXFont(StringLookup.Get(5930), 8.75F);
            this.invoiceLineCell6.Name = StringLookup.Get(8026);
            this.invoiceLineCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceLineCell6.StylePriority.UseFont = false;
            this.invoiceLineCell6.StylePriority.UsePadding = false;
            this.invoiceLineCell6.StylePriority.UseTextAlignment = false;
            this.invoiceLineCell6.TextAlignment = TextAlignment.MiddleRight;
            this.invoiceLineCell6.Weight = 0.2518891687657431D;
            // 
            // notesSubBand
            // 
            this.notesSubBand.Controls.AddRange(new XRControl[] {
            this.notesRichText});
            this.notesSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29836))});
            this.notesSubBand.HeightF = 23F;
            this.notesSubBand.Name = StringLookup.Get(7570);
            // 
            // notesRichText
            // 
            this.notesRichText.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(27887))});
            this.notesRichText.Font = new DXFont(StringLookup.Get(10242), 9.75F);
            this.notesRichText.LocationFloat = new PointFloat(25.25187F, 0F);
            this.notesRichText.Name = StringLookup.Get(11948);
            this.notesRichText.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.notesRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.notesRichText.SizeF = new SizeF(771.7476F, 23F);
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.ConsolidatedInvoiceDTO);
            this.objectDataSource1.Name = StringLookup.Get(10978);
            // 
            // invoiceGroupHeader
            // 
            this.invoiceGroupHeader.Controls.AddRange(new XRControl[] {
            this.invoiceHeaderLabel});
            this.invoiceGroupHeader.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(78144), XRColumnSortOrder.Ascending)});
            this.invoiceGroupHeader.HeightF = 23F;
            this.invoiceGroupHeader.Name = StringLookup.Get(6897);
            // 
            // invoiceHeaderLabel
            // 
            this.invoiceHeaderLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(29813))});
            this.invoiceHeaderLabel.Font = new DXFont(StringLookup.Get(5930), 11F, DXFontStyle.Bold);
            this.invoiceHeaderLabel.LocationFloat = new PointFloat(0F, 0F);
            this.invoiceHeaderLabel.Multiline = true;
            this.invoiceHeaderLabel.Name = StringLookup.Get(6778);
            this.invoiceHeaderLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceHeaderLabel.SizeF = new SizeF(381.25F, 23F);
            this.invoiceHeaderLabel.StylePriority.UseFont = false;
            this.invoiceHeaderLabel.Text = StringLookup.Get(6778);
            // 
            // invoiceGroupFooter
            // 
            this.invoiceGroupFooter.Controls.AddRange(new XRControl[] {
            this.invoiceTotalLabel,
            this.invoiceTotalCaptionLabel});
            this.invoiceGroupFooter.HeightF = 20F;
            this.invoiceGroupFooter.Name = StringLookup.Get(11013);
            // 
            // invoiceTotalLabel
            // 
            this.invoiceTotalLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78388))});
            this.invoiceTotalLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.invoiceTotalLabel.LocationFloat = new PointFloat(723.0414F, 0F);
            this.invoiceTotalLabel.Name = StringLookup.Get(7338);
            this.invoiceTotalLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceTotalLabel.SizeF = new SizeF(73.95837F, 20F);
            this.invoiceTotalLabel.StylePriority.UseFont = false;
            this.invoiceTotalLabel.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = SummaryRunning.Group;
            this.invoiceTotalLabel.Summary = xrSummary3;
            this.invoiceTotalLabel.TextAlignment = TextAlignment.MiddleRight;
            this.invoiceTotalLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // invoiceTotalCaptionLabel
            // 
            this.invoiceTotalCaptionLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(78790))});
            this.invoiceTotalCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.invoiceTotalCaptionLabel.LocationFloat = new PointFloat(132.8335F, 0F);
            this.invoiceTotalCaptionLabel.Name = StringLookup.Get(6922);
            this.invoiceTotalCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceTotalCaptionLabel.SizeF = new SizeF(590.2078F, 20F);
            this.invoiceTotalCaptionLabel.StylePriority.UseFont = false;
            this.invoiceTotalCaptionLabel.StylePriority.UseTextAlignment = false;
            this.invoiceTotalCaptionLabel.TextAlignment = TextAlignment.MiddleRight;
            // 
            // oddRowStyle
            // 
            this.oddRowStyle.Name = StringLookup.Get(10372);
            this.oddRowStyle.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // hiddenParameter
            // 
            this.hiddenParameter.Description = StringLookup.Get(77795);
            this.hiddenParameter.Name = StringLookup.Get(77818);
            this.hiddenParameter.Visible = false;
            // 
            // logoAlignmentParameter
            // 
            this.logoAlignmentParameter.Description = "LogoAlignment";
            this.logoAlignmentParameter.Name = "LogoAlignment";
            this.logoAlignmentParameter.ValueInfo = StringLookup.Get(2899);
            this.logoAlignmentParameter.Visible = false;
            // 
            // Statements3
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.customerGroupHeader,
            this.customerGroupFooter,
            this.PageHeader,
            this.columnHeaderGroup,
            this.invoicesDetailReport});
            this.ComponentStorage.AddRange(new IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter1,
            this.parameter3,
            this.parameter2,
            this.parameter4,
            this.hiddenParameter,
            this.logoAlignmentParameter});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.oddRowStyle});
            this.Version = StringLookup.Get(14244);
            ((ISupportInitialize)(this.remittanceTable)).EndInit();
            ((ISupportInitialize)(this.optionsTable)).EndInit();
            ((ISupportInitialize)(this.columnHeaderTable)).EndInit();
            ((ISupportInitialize)(this.invoiceLinesTable)).EndInit();
            ((ISupportInitialize)(this.notesRichText)).EndInit();
            ((ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
