/*
 * Lays out a DevExpress invoice report over an InvoicePerDiemDTO object data source.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

public partial class InvoicePerDiemFax : XtraReport, ILogoSettable
{
    /// <summary>
    /// All settings are applied between the BeginInit and EndInit calls.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePerDiemFax));
        DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
        DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
        DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
        DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
        DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
        DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
        DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
        DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
        this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
        this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
        this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.subtitleLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.firstParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
        this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
        this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
        this.reportTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.fourthParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.secondParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.thirdParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.invoiceGroupBandHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
        this.signatureLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.headerTable = new DevExpress.XtraReports.UI.XRTable();
        this.headerRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.headerCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.detailRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.detailCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.detailTable = new DevExpress.XtraReports.UI.XRTable();
        this.detailTableRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.detailTableCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.logoPicture = new DevExpress.XtraReports.UI.XRPictureBox();
        this.logoShape = new DevExpress.XtraReports.UI.XRShape();
        this.logoCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.stampPicture = new DevExpress.XtraReports.UI.XRPictureBox();
        this.stampShape = new DevExpress.XtraReports.UI.XRShape();
        this.stampCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.signaturePicture = new DevExpress.XtraReports.UI.XRPictureBox();
        this.signatureShape = new DevExpress.XtraReports.UI.XRShape();
        this.signatureCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.badgePicture = new DevExpress.XtraReports.UI.XRPictureBox();
        this.badgeShape = new DevExpress.XtraReports.UI.XRShape();
        this.totalsRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.totalsLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.totalsValueCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.taxRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.taxLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.taxValueCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.discountRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.discountLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.discountValueCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.remitLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.noteLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.barCode = new DevExpress.XtraReports.UI.XRBarCode();
        this.sixthParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.fifthParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.dueAmountField = new DevExpress.XtraReports.UI.CalculatedField();
        this.lineGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
        this.dueDateLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.amountLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.itemDescriptionCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.itemQuantityCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.itemPriceCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.itemTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.itemTaxCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.itemRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.itemsTable = new DevExpress.XtraReports.UI.XRTable();
        this.itemsGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
        this.pageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
        this.badgeLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.richTextNote = new DevExpress.XtraReports.UI.XRRichText();
        this.pageHeaderTable = new DevExpress.XtraReports.UI.XRTable();
        this.pageHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.invoiceNumberCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.invoiceDateCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.customerCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.addressRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.addressLineCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.addressCityCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.addressZipCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.accountRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.accountCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.nestedDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
        this.nestedDetail = new DevExpress.XtraReports.UI.DetailBand();
        this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
        this.summaryRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.summaryLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.summaryValueCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.summaryTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.summaryBalanceCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.subBand = new DevExpress.XtraReports.UI.SubBand();
        this.stampLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.nestedGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
        this.nestedTable = new DevExpress.XtraReports.UI.XRTable();
        this.nestedHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.nestedHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.nestedDataRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.nestedLineCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.nestedAmountCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.nestedDateCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.nestedStatusCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.invoiceDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
        this.secondDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
        this.secondDetail = new DevExpress.XtraReports.UI.DetailBand();
        this.secondTable = new DevExpress.XtraReports.UI.XRTable();
        this.secondRow = new DevExpress.XtraReports.UI.XRTableRow();
        this.secondFirstCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.secondAmountCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.secondDateCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.secondStatusCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.secondTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
        this.customerGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
        this.customerGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
        this.invoiceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
        this.invoiceGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
        this.groupCountLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.groupTotalLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.lineGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
        this.footerNoteLabel = new DevExpress.XtraReports.UI.XRLabel();
        this.reportStyle = new DevExpress.XtraReports.UI.XRControlStyle();
        this.seventhParameter = new DevExpress.XtraReports.Parameters.Parameter();
        this.eighthParameter = new DevExpress.XtraReports.Parameters.Parameter();
        ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.detailTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.richTextNote)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pageHeaderTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nestedTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        // 
        // detailBand
        // 
        this.detailBand.HeightF = 0F;
        this.detailBand.Name = StringLookup.Get(5809);
        this.detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        // 
        // topMarginBand
        // 
        this.topMarginBand.HeightF = 25F;
        this.topMarginBand.Name = StringLookup.Get(5822);
        this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        // 
        // titleLabel
        // 
        this.titleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
        this.titleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
        this.titleLabel.ForeColor = System.Drawing.Color.Black;
        this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 81.36108F);
        this.titleLabel.Name = StringLookup.Get(5941);
        this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.titleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
        this.titleLabel.StylePriority.UseFont = false;
        this.titleLabel.StylePriority.UseForeColor = false;
        this.titleLabel.StylePriority.UseTextAlignment = false;
        this.titleLabel.Text = StringLookup.Get(5960);
        this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        // 
        // subtitleLabel
        // 
        this.subtitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
        this.subtitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
        this.subtitleLabel.ForeColor = System.Drawing.Color.Black;
        this.subtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 69.3611F);
        this.subtitleLabel.Name = StringLookup.Get(6107);
        this.subtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.subtitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
        this.subtitleLabel.StylePriority.UseFont = false;
        this.subtitleLabel.StylePriority.UseForeColor = false;
        this.subtitleLabel.StylePriority.UseTextAlignment = false;
        this.subtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        // 
        // firstParameter
        // 
        this.firstParameter.Description = StringLookup.Get(2347);
        this.firstParameter.Name = StringLookup.Get(2347);
        // 
        // footerLabel
        // 
        this.footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
        this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(459.8946F, 36.31947F);
        this.footerLabel.Name = StringLookup.Get(6314);
        this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.footerLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
        this.footerLabel.StylePriority.UseFont = false;
        this.footerLabel.StylePriority.UseTextAlignment = false;
        this.footerLabel.Text = StringLookup.Get(19658);
        this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        this.footerLabel.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.HandlePrintOnPage);
        // 
        // bottomMarginBand
        // 
        this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.pageCountInfo,
            this.reportTitleLabel});
        this.bottomMarginBand.HeightF = 56F;
        this.bottomMarginBand.Name = StringLookup.Get(6380);
        this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        // 
        // pageNumberInfo
        // 
        this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
        this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
        this.pageNumberInfo.Name = StringLookup.Get(6405);
        this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
        this.pageNumberInfo.StylePriority.UseFont = false;
        this.pageNumberInfo.StylePriority.UseTextAlignment = false;
        this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
        this.pageNumberInfo.TextFormatString = StringLookup.Get(6428);
        // 
        // pageCountInfo
        // 
        this.pageCountInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
        this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
        this.pageCountInfo.Name = StringLookup.Get(6459);
        this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
        this.pageCountInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
        this.pageCountInfo.StylePriority.UseFont = false;
        this.pageCountInfo.StylePriority.UseTextAlignment = false;
        this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        this.pageCountInfo.TextFormatString = StringLookup.Get(6482);
        // 
        // reportTitleLabel
        // 
        this.reportTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
        this.reportTitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
        this.reportTitleLabel.ForeColor = System.Drawing.Color.Black;
        this.reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
        this.reportTitleLabel.Name = StringLookup.Get(6572);
        this.reportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.reportTitleLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
        this.reportTitleLabel.StylePriority.UseBackColor = false;
        this.reportTitleLabel.StylePriority.UseFont = false;
        this.reportTitleLabel.StylePriority.UseForeColor = false;
        this.reportTitleLabel.StylePriority.UseTextAlignment = false;
        this.reportTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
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
        // invoiceGroupBandHeader
        // 
        this.invoiceGroupBandHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.signatureLabel,
            this.headerTable,
            this.remitLabel,
            this.noteLabel});
        this.invoiceGroupBandHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        this.invoiceGroupBandHeader.HeightF = 157.3613F;
        this.invoiceGroupBandHeader.Level = 2;
        this.invoiceGroupBandHeader.Name = StringLookup.Get(19675);
        this.invoiceGroupBandHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
        // 
        // signatureLabel
        // 
        this.signatureLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28044))});
        this.signatureLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
        this.signatureLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.16766F, 56.66667F);
        this.signatureLabel.Name = StringLookup.Get(6778);
        this.signatureLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.signatureLabel.SizeF = new System.Drawing.SizeF(316.3195F, 15.66661F);
        this.signatureLabel.StylePriority.UseFont = false;
        this.signatureLabel.Text = StringLookup.Get(6710);
        // 
        // headerTable
        // 
        this.headerTable.BorderColor = System.Drawing.Color.Silver;
        this.headerTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.headerTable.BorderWidth = 0.5F;
        this.headerTable.LocationFloat = new DevExpress.Utils.PointFloat(426.4242F, 0F);
        this.headerTable.Name = StringLookup.Get(7650);
        this.headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.headerRow,
            this.detailRow,
            this.totalsRow,
            this.taxRow,
            this.discountRow});
        this.headerTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
        this.headerTable.StylePriority.UseBorderColor = false;
        this.headerTable.StylePriority.UseBorders = false;
        this.headerTable.StylePriority.UseBorderWidth = false;
        // 
        // headerRow
        // 
        this.headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerCell});
        this.headerRow.Name = StringLookup.Get(7667);
        this.headerRow.Weight = 0.6575344218122801D;
        // 
        // headerCell
        // 
        this.headerCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
        this.headerCell.Name = StringLookup.Get(7690);
        this.headerCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.headerCell.StylePriority.UseFont = false;
        this.headerCell.StylePriority.UsePadding = false;
        this.headerCell.StylePriority.UseTextAlignment = false;
        this.headerCell.Text = StringLookup.Get(20539);
        this.headerCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.headerCell.Weight = 2D;
        // 
        // detailRow
        // 
        this.detailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailCell});
        this.detailRow.Name = StringLookup.Get(12364);
        this.detailRow.Weight = 1.4273971266929495D;
        // 
        // detailCell
        // 
        this.detailCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailTable});
        this.detailCell.Name = StringLookup.Get(7762);
        this.detailCell.Weight = 2D;
        // 
        // detailTable
        // 
        this.detailTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
        this.detailTable.Name = StringLookup.Get(17839);
        this.detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.detailTableRow});
        this.detailTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
        // 
        // detailTableRow
        // 
        this.detailTableRow.BorderColor = System.Drawing.Color.Transparent;
        this.detailTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailTableCell,
            this.logoCell,
            this.stampCell,
            this.signatureCell});
        this.detailTableRow.Name = StringLookup.Get(18200);
        this.detailTableRow.StylePriority.UseBorderColor = false;
        this.detailTableRow.Weight = 1.546666023763119D;
        // 
        // detailTableCell
        // 
        this.detailTableCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.logoPicture,
            this.logoShape});
        this.detailTableCell.Name = StringLookup.Get(7724);
        this.detailTableCell.Weight = 1D;
        // 
        // logoPicture
        // 
        this.logoPicture.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
        this.logoPicture.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
        this.logoPicture.Name = StringLookup.Get(20678);
        this.logoPicture.SizeF = new System.Drawing.SizeF(50F, 28F);
        // 
        // logoShape
        // 
        this.logoShape.BorderWidth = 1F;
        this.logoShape.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
        this.logoShape.Name = StringLookup.Get(17337);
        this.logoShape.Shape = shapeRectangle1;
        this.logoShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
        this.logoShape.StylePriority.UseBorderWidth = false;
        // 
        // logoCell
        // 
        this.logoCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.stampPicture,
            this.stampShape});
        this.logoCell.Name = StringLookup.Get(7796);
        this.logoCell.Weight = 1D;
        // 
        // stampPicture
        // 
        this.stampPicture.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27543)));
        this.stampPicture.LocationFloat = new DevExpress.Utils.PointFloat(9.999969F, 5.333324F);
        this.stampPicture.Name = StringLookup.Get(27594);
        this.stampPicture.SizeF = new System.Drawing.SizeF(50F, 28F);
        // 
        // stampShape
        // 
        this.stampShape.BorderWidth = 1F;
        this.stampShape.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
        this.stampShape.Name = StringLookup.Get(16876);
        this.stampShape.Shape = shapeRectangle2;
        this.stampShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
        this.stampShape.StylePriority.UseBorderWidth = false;
        // 
        // stampCell
        // 
        this.stampCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.signaturePicture,
            this.signatureShape});
        this.stampCell.Name = StringLookup.Get(17487);
        this.stampCell.Weight = 1D;
        // 
        // signaturePicture
        // 
        this.signaturePicture.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27621)));
        this.signaturePicture.LocationFloat = new DevExpress.Utils.PointFloat(6.389872F, 5.333324F);
        this.signaturePicture.Name = StringLookup.Get(27672);
        this.signaturePicture.SizeF = new System.Drawing.SizeF(50F, 28F);
        // 
        // signatureShape
        // 
        this.signatureShape.BorderWidth = 1F;
        this.signatureShape.LocationFloat = new DevExpress.Utils.PointFloat(60.4407F, 11.99999F);
        this.signatureShape.Name = StringLookup.Get(16848);
        this.signatureShape.Shape = shapeRectangle3;
        this.signatureShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
        this.signatureShape.StylePriority.UseBorderWidth = false;
        // 
        // signatureCell
        // 
        this.signatureCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.badgePicture,
            this.badgeShape});
        this.signatureCell.Name = StringLookup.Get(17545);
        this.signatureCell.Weight = 0.9852605256781558D;
        // 
        // badgePicture
        // 
        this.badgePicture.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27699)));
        this.badgePicture.LocationFloat = new DevExpress.Utils.PointFloat(9.999911F, 5.333324F);
        this.badgePicture.Name = StringLookup.Get(27750);
        this.badgePicture.SizeF = new System.Drawing.SizeF(50F, 28F);
        // 
        // badgeShape
        // 
        this.badgeShape.BorderWidth = 1F;
        this.badgeShape.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
        this.badgeShape.Name = StringLookup.Get(16831);
        this.badgeShape.Shape = shapeRectangle4;
        this.badgeShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
        this.badgeShape.StylePriority.UseBorderWidth = false;
        // 
        // totalsRow
        // 
        this.totalsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsLabelCell,
            this.totalsValueCell});
        this.totalsRow.Name = StringLookup.Get(12069);
        this.totalsRow.Weight = 0.9493143069913844D;
        // 
        // totalsLabelCell
        // 
        this.totalsLabelCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
        this.totalsLabelCell.Name = StringLookup.Get(17129);
        this.totalsLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
        this.totalsLabelCell.StylePriority.UseFont = false;
        this.totalsLabelCell.StylePriority.UsePadding = false;
        this.totalsLabelCell.Text = StringLookup.Get(20939);
        this.totalsLabelCell.Weight = 1D;
        // 
        // totalsValueCell
        // 
        this.totalsValueCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
        this.totalsValueCell.Name = StringLookup.Get(17209);
        this.totalsValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
        this.totalsValueCell.StylePriority.UseFont = false;
        this.totalsValueCell.StylePriority.UsePadding = false;
        this.totalsValueCell.Text = StringLookup.Get(20962);
        this.totalsValueCell.Weight = 1D;
        // 
        // taxRow
        // 
        this.taxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxLabelCell,
            this.taxValueCell});
        this.taxRow.Name = StringLookup.Get(20991);
        this.taxRow.Weight = 0.9771696386933757D;
        // 
        // taxLabelCell
        // 
        this.taxLabelCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
        this.taxLabelCell.Name = StringLookup.Get(17354);
        this.taxLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
        this.taxLabelCell.StylePriority.UseFont = false;
        this.taxLabelCell.StylePriority.UsePadding = false;
        this.taxLabelCell.Text = StringLookup.Get(21016);
        this.taxLabelCell.Weight = 1D;
        // 
        // taxValueCell
        // 
        this.taxValueCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
        this.taxValueCell.Name = StringLookup.Get(17381);
        this.taxValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
        this.taxValueCell.StylePriority.UseFont = false;
        this.taxValueCell.StylePriority.UsePadding = false;
        this.taxValueCell.Text = StringLookup.Get(21035);
        this.taxValueCell.Weight = 1D;
        // 
        // discountRow
        // 
        this.discountRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.discountLabelCell,
            this.discountValueCell});
        this.discountRow.Name = StringLookup.Get(21054);
        this.discountRow.Weight = 0.9885845058100102D;
        // 
        // discountLabelCell
        // 
        this.discountLabelCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.discountLabelCell.Name = StringLookup.Get(17408);
        this.discountLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
        this.discountLabelCell.StylePriority.UseFont = false;
        this.discountLabelCell.StylePriority.UsePadding = false;
        this.discountLabelCell.StylePriority.UseTextAlignment = false;
        this.discountLabelCell.Text = StringLookup.Get(21079);
        this.discountLabelCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
        this.discountLabelCell.Weight = 1D;
        // 
        // discountValueCell
        // 
        this.discountValueCell.Name = StringLookup.Get(17435);
        this.discountValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.discountValueCell.StylePriority.UsePadding = false;
        this.discountValueCell.Weight = 1D;
        // 
        // remitLabel
        // 
        this.remitLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15616))});
        this.remitLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
        this.remitLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.16766F, 41.00006F);
        this.remitLabel.Name = StringLookup.Get(6710);
        this.remitLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.remitLabel.SizeF = new System.Drawing.SizeF(316.3195F, 15.66661F);
        this.remitLabel.StylePriority.UseFont = false;
        this.remitLabel.Text = StringLookup.Get(6710);
        // 
        // noteLabel
        // 
        this.noteLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15566))});
        this.noteLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
        this.noteLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.16766F, 18F);
        this.noteLabel.Name = StringLookup.Get(7142);
        this.noteLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.noteLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
        this.noteLabel.StylePriority.UseFont = false;
        this.noteLabel.Text = StringLookup.Get(7142);
        // 
        // barCode
        // 
        this.barCode.AutoModule = true;
        this.barCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
        this.barCode.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
        this.barCode.LocationFloat = new DevExpress.Utils.PointFloat(625.3196F, 3.069481F);
        this.barCode.Name = StringLookup.Get(19745);
        this.barCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
        this.barCode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
        this.barCode.StylePriority.UseFont = false;
        this.barCode.StylePriority.UseTextAlignment = false;
        this.barCode.Symbology = code128Generator1;
        this.barCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // sixthParameter
        // 
        this.sixthParameter.Name = StringLookup.Get(21539);
        // 
        // fifthParameter
        // 
        this.fifthParameter.Name = StringLookup.Get(21492);
        this.fifthParameter.Type = typeof(bool);
        this.fifthParameter.ValueInfo = StringLookup.Get(10051);
        // 
        // dueAmountField
        // 
        this.dueAmountField.DataMember = StringLookup.Get(14412);
        this.dueAmountField.Expression = StringLookup.Get(27933);
        this.dueAmountField.Name = StringLookup.Get(27966);
        // 
        // lineGroupHeader
        // 
        this.lineGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        this.lineGroupHeader.HeightF = 0F;
        this.lineGroupHeader.Level = 1;
        this.lineGroupHeader.Name = StringLookup.Get(31692);
        // 
        // dueDateLabel
        // 
        this.dueDateLabel.AutoWidth = true;
        this.dueDateLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31733))});
        this.dueDateLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
        this.dueDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6757F, 0F);
        this.dueDateLabel.Name = StringLookup.Get(7262);
        this.dueDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.dueDateLabel.SizeF = new System.Drawing.SizeF(54.32428F, 23F);
        this.dueDateLabel.StylePriority.UseFont = false;
        this.dueDateLabel.StylePriority.UseTextAlignment = false;
        xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
        this.dueDateLabel.Summary = xrSummary1;
        this.dueDateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.dueDateLabel.TextFormatString = StringLookup.Get(27275);
        this.dueDateLabel.WordWrap = false;
        // 
        // amountLabel
        // 
        this.amountLabel.AutoWidth = true;
        this.amountLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
        this.amountLabel.LocationFloat = new DevExpress.Utils.PointFloat(128.7083F, 0F);
        this.amountLabel.Name = StringLookup.Get(6922);
        this.amountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.amountLabel.SizeF = new System.Drawing.SizeF(613.9675F, 22.99999F);
        this.amountLabel.StylePriority.UseFont = false;
        this.amountLabel.StylePriority.UseTextAlignment = false;
        this.amountLabel.Text = StringLookup.Get(20432);
        this.amountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        // 
        // itemDescriptionCell
        // 
        this.itemDescriptionCell.BackColor = System.Drawing.Color.Transparent;
        this.itemDescriptionCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.itemDescriptionCell.Name = StringLookup.Get(22734);
        this.itemDescriptionCell.StylePriority.UseBackColor = false;
        this.itemDescriptionCell.StylePriority.UseBorders = false;
        this.itemDescriptionCell.StylePriority.UseTextAlignment = false;
        this.itemDescriptionCell.Text = StringLookup.Get(15317);
        this.itemDescriptionCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.itemDescriptionCell.Weight = 0.8782927213294732D;
        // 
        // itemQuantityCell
        // 
        this.itemQuantityCell.BackColor = System.Drawing.Color.Transparent;
        this.itemQuantityCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.itemQuantityCell.Name = StringLookup.Get(22686);
        this.itemQuantityCell.StylePriority.UseBackColor = false;
        this.itemQuantityCell.StylePriority.UseBorders = false;
        this.itemQuantityCell.StylePriority.UseTextAlignment = false;
        this.itemQuantityCell.Text = StringLookup.Get(22713);
        this.itemQuantityCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.itemQuantityCell.Weight = 0.7267501070604448D;
        // 
        // itemPriceCell
        // 
        this.itemPriceCell.BackColor = System.Drawing.Color.Transparent;
        this.itemPriceCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.itemPriceCell.Name = StringLookup.Get(18001);
        this.itemPriceCell.StylePriority.UseBackColor = false;
        this.itemPriceCell.StylePriority.UseBorders = false;
        this.itemPriceCell.StylePriority.UseTextAlignment = false;
        this.itemPriceCell.Text = StringLookup.Get(22675);
        this.itemPriceCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        this.itemPriceCell.Weight = 0.5715557303222443D;
        // 
        // itemTotalCell
        // 
        this.itemTotalCell.BackColor = System.Drawing.Color.Transparent;
        this.itemTotalCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.itemTotalCell.Name = StringLookup.Get(17729);
        this.itemTotalCell.StylePriority.UseBackColor = false;
        this.itemTotalCell.StylePriority.UseBorders = false;
        this.itemTotalCell.Text = StringLookup.Get(22652);
        this.itemTotalCell.Weight = 1.8234014412878374D;
        // 
        // itemTaxCell
        // 
        this.itemTaxCell.BackColor = System.Drawing.Color.Transparent;
        this.itemTaxCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.itemTaxCell.Name = StringLookup.Get(17702);
        this.itemTaxCell.StylePriority.UseBackColor = false;
        this.itemTaxCell.StylePriority.UseBorders = false;
        this.itemTaxCell.StylePriority.UseTextAlignment = false;
        this.itemTaxCell.Text = StringLookup.Get(27777);
        this.itemTaxCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.itemTaxCell.Weight = 1.740223847068388D;
        // 
        // itemRow
        // 
        this.itemRow.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
        this.itemRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.itemTaxCell,
            this.itemTotalCell,
            this.itemPriceCell,
            this.itemQuantityCell,
            this.itemDescriptionCell});
        this.itemRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.itemRow.Name = StringLookup.Get(18406);
        this.itemRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
        this.itemRow.StylePriority.UseBackColor = false;
        this.itemRow.StylePriority.UseFont = false;
        this.itemRow.StylePriority.UsePadding = false;
        this.itemRow.StylePriority.UseTextAlignment = false;
        this.itemRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.itemRow.Weight = 0.6601843154962013D;
        // 
        // itemsTable
        // 
        this.itemsTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0001068115F, 0F);
        this.itemsTable.Name = StringLookup.Get(17984);
        this.itemsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.itemRow});
        this.itemsTable.SizeF = new System.Drawing.SizeF(796.9996F, 25F);
        // 
        // itemsGroupHeader
        // 
        this.itemsGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.itemsTable});
        this.itemsGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(31764), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        this.itemsGroupHeader.HeightF = 25F;
        this.itemsGroupHeader.Name = StringLookup.Get(31785);
        this.itemsGroupHeader.RepeatEveryPage = true;
        // 
        // pageHeader
        // 
        this.pageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.badgeLabel,
            this.richTextNote,
            this.pageHeaderTable,
            this.barCode,
            this.footerLabel,
            this.titleLabel,
            this.subtitleLabel});
        this.pageHeader.HeightF = 140.8194F;
        this.pageHeader.Name = StringLookup.Get(13682);
        // 
        // badgeLabel
        // 
        this.badgeLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
        this.badgeLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 16F, DevExpress.Drawing.DXFontStyle.Bold);
        this.badgeLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 10.00001F);
        this.badgeLabel.Multiline = true;
        this.badgeLabel.Name = StringLookup.Get(31673);
        this.badgeLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.badgeLabel.SizeF = new System.Drawing.SizeF(347.3055F, 59.36108F);
        this.badgeLabel.StylePriority.UseFont = false;
        this.badgeLabel.StylePriority.UseTextAlignment = false;
        this.badgeLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
        // 
        // richTextNote
        // 
        this.richTextNote.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
        this.richTextNote.LocationFloat = new DevExpress.Utils.PointFloat(406.2074F, 119.7778F);
        this.richTextNote.Name = StringLookup.Get(11394);
        this.richTextNote.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
        this.richTextNote.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
        this.richTextNote.StylePriority.UseBorderColor = false;
        this.richTextNote.StylePriority.UseFont = false;
        // 
        // pageHeaderTable
        // 
        this.pageHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(475.3112F, 75.45831F);
        this.pageHeaderTable.Name = StringLookup.Get(11692);
        this.pageHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.pageHeaderRow,
            this.addressRow,
            this.accountRow});
        this.pageHeaderTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
        // 
        // pageHeaderRow
        // 
        this.pageHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.invoiceNumberCell,
            this.invoiceDateCell,
            this.customerCell});
        this.pageHeaderRow.Name = StringLookup.Get(11855);
        this.pageHeaderRow.Weight = 0.5416666030883789D;
        // 
        // invoiceNumberCell
        // 
        this.invoiceNumberCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
        this.invoiceNumberCell.Name = StringLookup.Get(12451);
        this.invoiceNumberCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.invoiceNumberCell.StylePriority.UseFont = false;
        this.invoiceNumberCell.StylePriority.UsePadding = false;
        this.invoiceNumberCell.StylePriority.UseTextAlignment = false;
        this.invoiceNumberCell.Text = StringLookup.Get(19766);
        this.invoiceNumberCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.invoiceNumberCell.Weight = 1D;
        // 
        // invoiceDateCell
        // 
        this.invoiceDateCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
        this.invoiceDateCell.Name = StringLookup.Get(12632);
        this.invoiceDateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.invoiceDateCell.StylePriority.UseFont = false;
        this.invoiceDateCell.StylePriority.UsePadding = false;
        this.invoiceDateCell.StylePriority.UseTextAlignment = false;
        this.invoiceDateCell.Text = StringLookup.Get(19789);
        this.invoiceDateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        this.invoiceDateCell.Weight = 1D;
        // 
        // customerCell
        // 
        this.customerCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
        this.customerCell.Name = StringLookup.Get(12129);
        this.customerCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.customerCell.StylePriority.UseFont = false;
        this.customerCell.StylePriority.UsePadding = false;
        this.customerCell.StylePriority.UseTextAlignment = false;
        this.customerCell.Text = StringLookup.Get(19812);
        this.customerCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.customerCell.Weight = 1D;
        // 
        // addressRow
        // 
        this.addressRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.addressLineCell,
            this.addressCityCell,
            this.addressZipCell});
        this.addressRow.Name = StringLookup.Get(11709);
        this.addressRow.Weight = 0.6805554580688475D;
        // 
        // addressLineCell
        // 
        this.addressLineCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19831))});
        this.addressLineCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
        this.addressLineCell.Name = StringLookup.Get(12156);
        this.addressLineCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.addressLineCell.StylePriority.UseFont = false;
        this.addressLineCell.StylePriority.UsePadding = false;
        this.addressLineCell.StylePriority.UseTextAlignment = false;
        this.addressLineCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        this.addressLineCell.Weight = 1D;
        // 
        // addressCityCell
        // 
        this.addressCityCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
        this.addressCityCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
        this.addressCityCell.Name = StringLookup.Get(12337);
        this.addressCityCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.addressCityCell.StylePriority.UseFont = false;
        this.addressCityCell.StylePriority.UsePadding = false;
        this.addressCityCell.StylePriority.UseTextAlignment = false;
        xrSummary2.IgnoreNullValues = true;
        this.addressCityCell.Summary = xrSummary2;
        this.addressCityCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        this.addressCityCell.Weight = 1D;
        // 
        // addressZipCell
        // 
        this.addressZipCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(27168))});
        this.addressZipCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
        this.addressZipCell.Name = StringLookup.Get(16586);
        this.addressZipCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.addressZipCell.StylePriority.UseFont = false;
        this.addressZipCell.StylePriority.UsePadding = false;
        this.addressZipCell.StylePriority.UseTextAlignment = false;
        this.addressZipCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        this.addressZipCell.Weight = 1D;
        this.addressZipCell.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.ShowStatusWatermark);
        // 
        // accountRow
        // 
        this.accountRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.accountCell});
        this.accountRow.Name = StringLookup.Get(12659);
        this.accountRow.Weight = 0.4305562591552736D;
        // 
        // accountCell
        // 
        this.accountCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 5F);
        this.accountCell.Name = StringLookup.Get(17102);
        this.accountCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
        this.accountCell.StylePriority.UseFont = false;
        this.accountCell.StylePriority.UsePadding = false;
        this.accountCell.StylePriority.UseTextAlignment = false;
        this.accountCell.Text = StringLookup.Get(19893);
        this.accountCell.Weight = 3D;
        // 
        // nestedDetailReport
        // 
        this.nestedDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.nestedDetail,
            this.nestedGroupHeader});
        this.nestedDetailReport.DataMember = StringLookup.Get(14412);
        this.nestedDetailReport.DataSource = this.invoiceDataSource;
        this.nestedDetailReport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
        this.nestedDetailReport.Level = 1;
        this.nestedDetailReport.Name = StringLookup.Get(8476);
        // 
        // nestedDetail
        // 
        this.nestedDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryTable});
        this.nestedDetail.HeightF = 25F;
        this.nestedDetail.Name = StringLookup.Get(8503);
        this.nestedDetail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBand});
        // 
        // summaryTable
        // 
        this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(0.000111262F, 0F);
        this.summaryTable.Name = StringLookup.Get(11484);
        this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryRow});
        this.summaryTable.SizeF = new System.Drawing.SizeF(797F, 25F);
        // 
        // summaryRow
        // 
        this.summaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryLabelCell,
            this.summaryValueCell,
            this.summaryTotalCell,
            this.summaryBalanceCell});
        this.summaryRow.Name = StringLookup.Get(11160);
        this.summaryRow.Weight = 11.5D;
        // 
        // summaryLabelCell
        // 
        this.summaryLabelCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
        this.summaryLabelCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
        this.summaryLabelCell.Name = StringLookup.Get(8144);
        this.summaryLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.summaryLabelCell.StylePriority.UseFont = false;
        this.summaryLabelCell.StylePriority.UsePadding = false;
        this.summaryLabelCell.StylePriority.UseTextAlignment = false;
        this.summaryLabelCell.Text = StringLookup.Get(8144);
        this.summaryLabelCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.summaryLabelCell.Weight = 0.2518891687657431D;
        // 
        // summaryValueCell
        // 
        this.summaryValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31830))});
        this.summaryValueCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
        this.summaryValueCell.Name = StringLookup.Get(11732);
        this.summaryValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.summaryValueCell.StylePriority.UseFont = false;
        this.summaryValueCell.StylePriority.UsePadding = false;
        this.summaryValueCell.StylePriority.UseTextAlignment = false;
        this.summaryValueCell.Text = StringLookup.Get(11732);
        this.summaryValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.summaryValueCell.Weight = 0.2518891687657431D;
        // 
        // summaryTotalCell
        // 
        this.summaryTotalCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
        this.summaryTotalCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
        this.summaryTotalCell.Name = StringLookup.Get(11759);
        this.summaryTotalCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.summaryTotalCell.StylePriority.UseFont = false;
        this.summaryTotalCell.StylePriority.UsePadding = false;
        this.summaryTotalCell.StylePriority.UseTextAlignment = false;
        this.summaryTotalCell.Text = StringLookup.Get(11759);
        this.summaryTotalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.summaryTotalCell.Weight = 0.2518891687657431D;
        // 
        // summaryBalanceCell
        // 
        this.summaryBalanceCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
        this.summaryBalanceCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
        this.summaryBalanceCell.Name = StringLookup.Get(11786);
        this.summaryBalanceCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.summaryBalanceCell.StylePriority.UseFont = false;
        this.summaryBalanceCell.StylePriority.UsePadding = false;
        this.summaryBalanceCell.StylePriority.UseTextAlignment = false;
        this.summaryBalanceCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.summaryBalanceCell.TextFormatString = StringLookup.Get(20142);
        this.summaryBalanceCell.Weight = 0.2518891687657431D;
        // 
        // subBand
        // 
        this.subBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.stampLabel});
        this.subBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29836))});
        this.subBand.HeightF = 12.99998F;
        this.subBand.Name = StringLookup.Get(7570);
        // 
        // stampLabel
        // 
        this.stampLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(27887))});
        this.stampLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
        this.stampLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
        this.stampLabel.Multiline = true;
        this.stampLabel.Name = StringLookup.Get(7384);
        this.stampLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.stampLabel.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
        this.stampLabel.StylePriority.UseFont = false;
        this.stampLabel.Text = StringLookup.Get(7384);
        // 
        // nestedGroupHeader
        // 
        this.nestedGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.nestedTable});
        this.nestedGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21283), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        this.nestedGroupHeader.HeightF = 50F;
        this.nestedGroupHeader.Name = StringLookup.Get(8829);
        // 
        // nestedTable
        // 
        this.nestedTable.BackColor = System.Drawing.Color.Gainsboro;
        this.nestedTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0001033147F, 0F);
        this.nestedTable.Name = StringLookup.Get(11838);
        this.nestedTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.nestedHeaderRow,
            this.nestedDataRow});
        this.nestedTable.SizeF = new System.Drawing.SizeF(797F, 50F);
        this.nestedTable.StylePriority.UseBackColor = false;
        // 
        // nestedHeaderRow
        // 
        this.nestedHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.nestedHeaderCell});
        this.nestedHeaderRow.Name = StringLookup.Get(7891);
        this.nestedHeaderRow.Weight = 11.5D;
        // 
        // nestedHeaderCell
        // 
        this.nestedHeaderCell.BackColor = System.Drawing.Color.Transparent;
        this.nestedHeaderCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.nestedHeaderCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
        this.nestedHeaderCell.Name = StringLookup.Get(7830);
        this.nestedHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.nestedHeaderCell.StylePriority.UseBackColor = false;
        this.nestedHeaderCell.StylePriority.UseBorders = false;
        this.nestedHeaderCell.StylePriority.UseFont = false;
        this.nestedHeaderCell.StylePriority.UsePadding = false;
        this.nestedHeaderCell.StylePriority.UseTextAlignment = false;
        this.nestedHeaderCell.Text = StringLookup.Get(21329);
        this.nestedHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.nestedHeaderCell.Weight = 1.0075566750629723D;
        // 
        // nestedDataRow
        // 
        this.nestedDataRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.nestedLineCell,
            this.nestedAmountCell,
            this.nestedDateCell,
            this.nestedStatusCell});
        this.nestedDataRow.Name = StringLookup.Get(11501);
        this.nestedDataRow.Weight = 11.5D;
        // 
        // nestedLineCell
        // 
        this.nestedLineCell.BackColor = System.Drawing.Color.Transparent;
        this.nestedLineCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.nestedLineCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.nestedLineCell.Name = StringLookup.Get(12719);
        this.nestedLineCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.nestedLineCell.StylePriority.UseBackColor = false;
        this.nestedLineCell.StylePriority.UseBorders = false;
        this.nestedLineCell.StylePriority.UseFont = false;
        this.nestedLineCell.StylePriority.UsePadding = false;
        this.nestedLineCell.StylePriority.UseTextAlignment = false;
        this.nestedLineCell.Text = StringLookup.Get(15246);
        this.nestedLineCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.nestedLineCell.Weight = 0.2518891687657431D;
        // 
        // nestedAmountCell
        // 
        this.nestedAmountCell.BackColor = System.Drawing.Color.Transparent;
        this.nestedAmountCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.nestedAmountCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.nestedAmountCell.Name = StringLookup.Get(12746);
        this.nestedAmountCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.nestedAmountCell.StylePriority.UseBackColor = false;
        this.nestedAmountCell.StylePriority.UseBorders = false;
        this.nestedAmountCell.StylePriority.UseFont = false;
        this.nestedAmountCell.StylePriority.UsePadding = false;
        this.nestedAmountCell.StylePriority.UseTextAlignment = false;
        this.nestedAmountCell.Text = StringLookup.Get(21366);
        this.nestedAmountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.nestedAmountCell.Weight = 0.2518891687657431D;
        // 
        // nestedDateCell
        // 
        this.nestedDateCell.BackColor = System.Drawing.Color.Transparent;
        this.nestedDateCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.nestedDateCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.nestedDateCell.Name = StringLookup.Get(12927);
        this.nestedDateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.nestedDateCell.StylePriority.UseBackColor = false;
        this.nestedDateCell.StylePriority.UseBorders = false;
        this.nestedDateCell.StylePriority.UseFont = false;
        this.nestedDateCell.StylePriority.UsePadding = false;
        this.nestedDateCell.StylePriority.UseTextAlignment = false;
        this.nestedDateCell.Text = StringLookup.Get(21375);
        this.nestedDateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.nestedDateCell.Weight = 0.2518891687657431D;
        // 
        // nestedStatusCell
        // 
        this.nestedStatusCell.BackColor = System.Drawing.Color.Transparent;
        this.nestedStatusCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
        this.nestedStatusCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.nestedStatusCell.Name = StringLookup.Get(12424);
        this.nestedStatusCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.nestedStatusCell.StylePriority.UseBackColor = false;
        this.nestedStatusCell.StylePriority.UseBorders = false;
        this.nestedStatusCell.StylePriority.UseFont = false;
        this.nestedStatusCell.StylePriority.UsePadding = false;
        this.nestedStatusCell.StylePriority.UseTextAlignment = false;
        this.nestedStatusCell.Text = StringLookup.Get(15317);
        this.nestedStatusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.nestedStatusCell.Weight = 0.2518891687657431D;
        // 
        // invoiceDataSource
        // 
        this.invoiceDataSource.DataSource = typeof(InvoicePerDiemDTO);
        this.invoiceDataSource.Name = StringLookup.Get(30227);
        // 
        // secondDetailReport
        // 
        this.secondDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.secondDetail,
            this.customerGroupHeader,
            this.customerGroupFooter,
            this.invoiceGroupHeader,
            this.invoiceGroupFooter});
        this.secondDetailReport.DataMember = StringLookup.Get(31883);
        this.secondDetailReport.DataSource = this.invoiceDataSource;
        this.secondDetailReport.Level = 0;
        this.secondDetailReport.Name = StringLookup.Get(9522);
        // 
        // secondDetail
        // 
        this.secondDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.secondTable});
        this.secondDetail.HeightF = 25F;
        this.secondDetail.Name = StringLookup.Get(9549);
        this.secondDetail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPageCount);
        // 
        // secondTable
        // 
        this.secondTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0006437302F, 0F);
        this.secondTable.Name = StringLookup.Get(19965);
        this.secondTable.OddStyleName = StringLookup.Get(10372);
        this.secondTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.secondRow});
        this.secondTable.SizeF = new System.Drawing.SizeF(796.9996F, 25F);
        // 
        // secondRow
        // 
        this.secondRow.BackColor = System.Drawing.Color.Transparent;
        this.secondRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.secondFirstCell,
            this.secondAmountCell,
            this.secondDateCell,
            this.secondStatusCell,
            this.secondTotalCell});
        this.secondRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
        this.secondRow.Name = StringLookup.Get(18566);
        this.secondRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
        this.secondRow.StylePriority.UseBackColor = false;
        this.secondRow.StylePriority.UseFont = false;
        this.secondRow.StylePriority.UsePadding = false;
        this.secondRow.StylePriority.UseTextAlignment = false;
        this.secondRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        this.secondRow.Weight = 1.0400009155273438D;
        // 
        // secondFirstCell
        // 
        this.secondFirstCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
        this.secondFirstCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
        this.secondFirstCell.Multiline = true;
        this.secondFirstCell.Name = StringLookup.Get(19982);
        this.secondFirstCell.StylePriority.UseFont = false;
        this.secondFirstCell.Weight = 1.5158150816179026D;
        this.secondFirstCell.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExtraPages);
        // 
        // secondAmountCell
        // 
        this.secondAmountCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
        this.secondAmountCell.Name = StringLookup.Get(18512);
        this.secondAmountCell.Weight = 1.5882670313969824D;
        // 
        // secondDateCell
        // 
        this.secondDateCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
        this.secondDateCell.Name = StringLookup.Get(18431);
        this.secondDateCell.StylePriority.UseTextAlignment = false;
        this.secondDateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        this.secondDateCell.Weight = 0.49785182050176735D;
        // 
        // secondStatusCell
        // 
        this.secondStatusCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
        this.secondStatusCell.Name = StringLookup.Get(18485);
        this.secondStatusCell.StylePriority.UseTextAlignment = false;
        this.secondStatusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.secondStatusCell.TextFormatString = StringLookup.Get(20142);
        this.secondStatusCell.Weight = 0.6330324290961682D;
        // 
        // secondTotalCell
        // 
        this.secondTotalCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
        this.secondTotalCell.Name = StringLookup.Get(18591);
        this.secondTotalCell.StylePriority.UseTextAlignment = false;
        this.secondTotalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.secondTotalCell.TextFormatString = StringLookup.Get(20142);
        this.secondTotalCell.Weight = 0.7650336373871792D;
        // 
        // customerGroupHeader
        // 
        this.customerGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(27432), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        this.customerGroupHeader.HeightF = 0F;
        this.customerGroupHeader.Name = StringLookup.Get(21908);
        this.customerGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPageCount);
        // 
        // customerGroupFooter
        // 
        this.customerGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.dueDateLabel,
            this.amountLabel});
        this.customerGroupFooter.HeightF = 24.73596F;
        this.customerGroupFooter.Name = StringLookup.Get(11667);
        // 
        // invoiceGroupHeader
        // 
        this.invoiceGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(20176), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
        this.invoiceGroupHeader.HeightF = 0F;
        this.invoiceGroupHeader.Level = 1;
        this.invoiceGroupHeader.Name = StringLookup.Get(31918);
        // 
        // invoiceGroupFooter
        // 
        this.invoiceGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.groupCountLabel,
            this.groupTotalLabel});
        this.invoiceGroupFooter.HeightF = 23F;
        this.invoiceGroupFooter.Level = 1;
        this.invoiceGroupFooter.Name = StringLookup.Get(11013);
        // 
        // groupCountLabel
        // 
        this.groupCountLabel.AutoWidth = true;
        this.groupCountLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
        this.groupCountLabel.LocationFloat = new DevExpress.Utils.PointFloat(270.5739F, 0F);
        this.groupCountLabel.Name = StringLookup.Get(7414);
        this.groupCountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.groupCountLabel.SizeF = new System.Drawing.SizeF(472.1017F, 22.99999F);
        this.groupCountLabel.StylePriority.UseFont = false;
        this.groupCountLabel.StylePriority.UseTextAlignment = false;
        this.groupCountLabel.Text = StringLookup.Get(27331);
        this.groupCountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        // 
        // groupTotalLabel
        // 
        this.groupTotalLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31733))});
        this.groupTotalLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
        this.groupTotalLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6757F, 0F);
        this.groupTotalLabel.Name = StringLookup.Get(6822);
        this.groupTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.groupTotalLabel.SizeF = new System.Drawing.SizeF(54.32397F, 23F);
        this.groupTotalLabel.StylePriority.UseFont = false;
        this.groupTotalLabel.StylePriority.UseTextAlignment = false;
        xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
        this.groupTotalLabel.Summary = xrSummary3;
        this.groupTotalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        this.groupTotalLabel.TextFormatString = StringLookup.Get(20142);
        // 
        // lineGroupFooter
        // 
        this.lineGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerNoteLabel});
        this.lineGroupFooter.HeightF = 23.95833F;
        this.lineGroupFooter.Level = 2;
        this.lineGroupFooter.Name = StringLookup.Get(31961);
        // 
        // footerNoteLabel
        // 
        this.footerNoteLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
        this.footerNoteLabel.LocationFloat = new DevExpress.Utils.PointFloat(431.5088F, 0F);
        this.footerNoteLabel.Name = StringLookup.Get(7016);
        this.footerNoteLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        this.footerNoteLabel.SizeF = new System.Drawing.SizeF(365.4914F, 23F);
        this.footerNoteLabel.StylePriority.UseFont = false;
        this.footerNoteLabel.StylePriority.UseTextAlignment = false;
        this.footerNoteLabel.Text = StringLookup.Get(21447);
        this.footerNoteLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        // 
        // reportStyle
        // 
        this.reportStyle.Name = StringLookup.Get(10372);
        this.reportStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
        // 
        // seventhParameter
        // 
        this.seventhParameter.Name = StringLookup.Get(2424);
        this.seventhParameter.Visible = false;
        // 
        // eighthParameter
        // 
        this.eighthParameter.Description = StringLookup.Get(2387);
        this.eighthParameter.Name = StringLookup.Get(2387);
        this.eighthParameter.ValueInfo = StringLookup.Get(2899);
        this.eighthParameter.Visible = false;
        // 
        // InvoicePerDiemFax
        // 
        this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.invoiceGroupBandHeader,
            this.lineGroupHeader,
            this.itemsGroupHeader,
            this.pageHeader,
            this.nestedDetailReport,
            this.secondDetailReport,
            this.lineGroupFooter});
        this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.dueAmountField});
        this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.invoiceDataSource});
        this.DataSource = this.invoiceDataSource;
        this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
        this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.firstParameter,
            this.secondParameter,
            this.thirdParameter,
            this.fourthParameter,
            this.fifthParameter,
            this.sixthParameter,
            this.seventhParameter,
            this.eighthParameter});
        this.SnapGridSize = 6F;
        this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.reportStyle});
        this.Version = StringLookup.Get(14244);
        this.AfterPrint += new System.EventHandler(this.ApplyPageWatermarks);
        ((System.ComponentModel.ISupportInitialize)(this.headerTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.detailTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.richTextNote)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pageHeaderTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nestedTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }
}
