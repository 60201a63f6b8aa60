/*
 * Builds the layout of a paged report bound to a CollectionLetterDTO object source, with grouped
 * header bands, two nested detail reports, a page footer in the bottom margin and report
 * parameters; print events go to the class's own handlers.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraReports.UI;
    using MIVITIX.LIS.Reports.Express.Attributes;
    using MIVITIX.LIS.Reports.Express.Enums;
    using HorizontalAlignment = DevExpress.XtraPrinting.HorizontalAlignment;
    using DevExpress.XtraPrinting;
    using Color = System.Drawing.Color;

    using FontStyle = DevExpress.Drawing.DXFontStyle;
    using System.Data.Entity;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports;
    using DevExpress.Drawing;
    using DevExpress.XtraPrinting.BarCode;
    using Aoe;


    public partial class CollectionLettersFax : XtraReport, ILogoSettable {

        /// <summary>
        /// All controls are created first, then configured between the BeginInit and EndInit calls;
        /// the bands are attached to the report only at the end.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectionLettersFax));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.addressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerNameParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.headerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.amountParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.invoiceNumberParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.dueDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.accountGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.richTextNotes = new DevExpress.XtraReports.UI.XRRichText();
            this.barCode = new DevExpress.XtraReports.UI.XRBarCode();
            this.detailTable = new DevExpress.XtraReports.UI.XRTable();
            this.detailRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailRow3Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.accountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.firstDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.firstDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.customerTable = new DevExpress.XtraReports.UI.XRTable();
            this.customerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.customerCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerAddressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.letterGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.statementGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.statementFooterLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.statementFooterLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.paymentGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.invoiceGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.logoCaptionLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.signatureLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.totalsTable = new DevExpress.XtraReports.UI.XRTable();
            this.totalsRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.notesTable = new DevExpress.XtraReports.UI.XRTable();
            this.notesRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.notesCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.logoPicture = new DevExpress.XtraReports.UI.XRPictureBox();
            this.separatorShape1 = new DevExpress.XtraReports.UI.XRShape();
            this.notesCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox2 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.divider = new DevExpress.XtraReports.UI.XRShape();
            this.notesCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox3 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.separatorShape2 = new DevExpress.XtraReports.UI.XRShape();
            this.notesCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox4 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.separatorShape3 = new DevExpress.XtraReports.UI.XRShape();
            this.notesRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.notesRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.notesRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.paymentCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.paymentRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.secondDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBand = new DevExpress.XtraReports.UI.SubBand();
            this.richTextFooter = new DevExpress.XtraReports.UI.XRRichText();
            this.invoiceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.invoiceHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            this.subBandRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.subBandCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.invoiceHeaderCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceHeaderCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceHeaderCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceHeaderCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.letterGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.letterFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.logoParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.titleParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            this.reportDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.periodParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportTitleParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportNoteParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.customerGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.paymentLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.statementLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerSubBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.richTextBody1 = new DevExpress.XtraReports.UI.XRRichText();
            this.customerSubBand2 = new DevExpress.XtraReports.UI.SubBand();
            this.richTextBody2 = new DevExpress.XtraReports.UI.XRRichText();
            this.customerSubBand3 = new DevExpress.XtraReports.UI.SubBand();
            this.richTextBody3 = new DevExpress.XtraReports.UI.XRRichText();
            this.customerSubBand4 = new DevExpress.XtraReports.UI.SubBand();
            this.balanceLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.dueLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.statementGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.statementTable = new DevExpress.XtraReports.UI.XRTable();
            this.statementRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.statementCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.statementCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.statementCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.statementCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.statementCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.statementCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBody1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBody2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBody3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.Expanded = false;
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
            this.titleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 72.04165F);
            this.titleLabel.Name = StringLookup.Get(5941);
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseForeColor = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = StringLookup.Get(5960);
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // addressLabel
            // 
            this.addressLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066))});
            this.addressLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.addressLabel.ForeColor = System.Drawing.Color.Black;
            this.addressLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 60.04165F);
            this.addressLabel.Name = StringLookup.Get(6107);
            this.addressLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.addressLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.addressLabel.StylePriority.UseFont = false;
            this.addressLabel.StylePriority.UseForeColor = false;
            this.addressLabel.StylePriority.UseTextAlignment = false;
            this.addressLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // customerNameParameter
            // 
            this.customerNameParameter.Description = StringLookup.Get(2347);
            this.customerNameParameter.Name = StringLookup.Get(2347);
            // 
            // headerLabel
            // 
            this.headerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
            this.headerLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.headerLabel.Name = StringLookup.Get(6314);
            this.headerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.headerLabel.StylePriority.UseFont = false;
            this.headerLabel.StylePriority.UseTextAlignment = false;
            this.headerLabel.Text = StringLookup.Get(19658);
            this.headerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.pageCountInfo,
            this.footerLabel});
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
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
            this.footerLabel.ForeColor = System.Drawing.Color.Black;
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.footerLabel.Name = StringLookup.Get(6572);
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.footerLabel.StylePriority.UseBackColor = false;
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseForeColor = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // amountParameter
            // 
            this.amountParameter.Description = StringLookup.Get(2380);
            this.amountParameter.Name = StringLookup.Get(2380);
            // 
            // invoiceNumberParameter
            // 
            this.invoiceNumberParameter.Description = StringLookup.Get(2373);
            this.invoiceNumberParameter.Name = StringLookup.Get(2373);
            // 
            // dueDateParameter
            // 
            this.dueDateParameter.Description = StringLookup.Get(2362);
            this.dueDateParameter.Name = StringLookup.Get(2362);
            // 
            // accountGroupHeader
            // 
            this.accountGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.paymentLabel2,
            this.richTextNotes,
            this.barCode,
            this.headerLabel,
            this.titleLabel,
            this.addressLabel,
            this.detailTable});
            this.accountGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.accountGroupHeader.HeightF = 152.0834F;
            this.accountGroupHeader.Level = 2;
            this.accountGroupHeader.Name = StringLookup.Get(19675);
            this.accountGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.accountGroupHeader.RepeatEveryPage = true;
            // 
            // richTextNotes
            // 
            this.richTextNotes.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.richTextNotes.LocationFloat = new DevExpress.Utils.PointFloat(414.2915F, 120.7778F);
            this.richTextNotes.Name = StringLookup.Get(11394);
            this.richTextNotes.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.richTextNotes.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.richTextNotes.StylePriority.UseBorderColor = false;
            this.richTextNotes.StylePriority.UseFont = false;
            // 
            // barCode
            // 
            this.barCode.AutoModule = true;
            this.barCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
            this.barCode.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barCode.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.barCode.Name = StringLookup.Get(19745);
            this.barCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barCode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barCode.StylePriority.UseFont = false;
            this.barCode.StylePriority.UseTextAlignment = false;
            this.barCode.Symbology = code128Generator1;
            this.barCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // detailTable
            // 
            this.detailTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.detailTable.Name = StringLookup.Get(11692);
            this.detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.detailRow,
            this.detailRow2,
            this.detailRow3});
            this.detailTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // detailRow
            // 
            this.detailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailCell1,
            this.detailCell2,
            this.detailCell3});
            this.detailRow.Name = StringLookup.Get(11855);
            this.detailRow.Weight = 0.5416666030883789D;
            // 
            // detailCell1
            // 
            this.detailCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.detailCell1.Name = StringLookup.Get(12451);
            this.detailCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailCell1.StylePriority.UseFont = false;
            this.detailCell1.StylePriority.UsePadding = false;
            this.detailCell1.StylePriority.UseTextAlignment = false;
            this.detailCell1.Text = StringLookup.Get(19766);
            this.detailCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailCell1.Weight = 1D;
            // 
            // detailCell2
            // 
            this.detailCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.detailCell2.Name = StringLookup.Get(12632);
            this.detailCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailCell2.StylePriority.UseFont = false;
            this.detailCell2.StylePriority.UsePadding = false;
            this.detailCell2.StylePriority.UseTextAlignment = false;
            this.detailCell2.Text = StringLookup.Get(19789);
            this.detailCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.detailCell2.Weight = 1D;
            // 
            // detailCell3
            // 
            this.detailCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.detailCell3.Name = StringLookup.Get(12129);
            this.detailCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailCell3.StylePriority.UseFont = false;
            this.detailCell3.StylePriority.UsePadding = false;
            this.detailCell3.StylePriority.UseTextAlignment = false;
            this.detailCell3.Text = StringLookup.Get(19812);
            this.detailCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailCell3.Weight = 1D;
            // 
            // detailRow2
            // 
            this.detailRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailRow2Cell1,
            this.detailRow2Cell2,
            this.detailRow2Cell3});
            this.detailRow2.Name = StringLookup.Get(11709);
            this.detailRow2.Weight = 0.6805554580688475D;
            // 
            // detailRow2Cell1
            // 
            this.detailRow2Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30027))});
            this.detailRow2Cell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.detailRow2Cell1.Name = StringLookup.Get(12156);
            this.detailRow2Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailRow2Cell1.StylePriority.UseFont = false;
            this.detailRow2Cell1.StylePriority.UsePadding = false;
            this.detailRow2Cell1.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.detailRow2Cell1.Weight = 1D;
            // 
            // detailRow2Cell2
            // 
            this.detailRow2Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
            this.detailRow2Cell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.detailRow2Cell2.Name = StringLookup.Get(12337);
            this.detailRow2Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailRow2Cell2.StylePriority.UseFont = false;
            this.detailRow2Cell2.StylePriority.UsePadding = false;
            this.detailRow2Cell2.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.detailRow2Cell2.Weight = 1D;
            // 
            // detailRow2Cell3
            // 
            this.detailRow2Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
            this.detailRow2Cell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.detailRow2Cell3.Name = StringLookup.Get(16586);
            this.detailRow2Cell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailRow2Cell3.StylePriority.UseFont = false;
            this.detailRow2Cell3.StylePriority.UsePadding = false;
            this.detailRow2Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.detailRow2Cell3.Weight = 1D;
            this.detailRow2Cell3.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.HandlePrintPage);
            // 
            // detailRow3
            // 
            this.detailRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailRow3Cell1});
            this.detailRow3.Name = StringLookup.Get(12659);
            this.detailRow3.Weight = 0.4305562591552736D;
            // 
            // detailRow3Cell1
            // 
            this.detailRow3Cell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 5F);
            this.detailRow3Cell1.Name = StringLookup.Get(17102);
            this.detailRow3Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.detailRow3Cell1.StylePriority.UseFont = false;
            this.detailRow3Cell1.StylePriority.UsePadding = false;
            this.detailRow3Cell1.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell1.Text = StringLookup.Get(19893);
            this.detailRow3Cell1.Weight = 3D;
            // 
            // accountLabel
            // 
            this.accountLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
            this.accountLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.accountLabel.LocationFloat = new DevExpress.Utils.PointFloat(24.00185F, 41.91653F);
            this.accountLabel.Name = StringLookup.Get(7142);
            this.accountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.accountLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.accountLabel.StylePriority.UseFont = false;
            // 
            // firstDetailReport
            // 
            this.firstDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.firstDetailBand,
            this.letterGroupHeader,
            this.statementGroupFooter,
            this.paymentGroupHeader,
            this.invoiceGroupFooter});
            this.firstDetailReport.DataMember = StringLookup.Get(19942);
            this.firstDetailReport.DataSource = this.objectDataSource;
            this.firstDetailReport.Level = 0;
            this.firstDetailReport.Name = StringLookup.Get(8227);
            // 
            // firstDetailBand
            // 
            this.firstDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.customerTable});
            this.firstDetailBand.HeightF = 28.28789F;
            this.firstDetailBand.Name = StringLookup.Get(8252);
            this.firstDetailBand.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPageCounter);
            // 
            // customerTable
            // 
            this.customerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.customerTable.Name = StringLookup.Get(19965);
            this.customerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.customerRow});
            this.customerTable.SizeF = new System.Drawing.SizeF(796.9997F, 28.28789F);
            // 
            // customerRow
            // 
            this.customerRow.BackColor = System.Drawing.Color.Transparent;
            this.customerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.customerCell1,
            this.customerCell2,
            this.customerCell3,
            this.customerCell4,
            this.customerCell5,
            this.customerCell6});
            this.customerRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.customerRow.Name = StringLookup.Get(18566);
            this.customerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.customerRow.StylePriority.UseBackColor = false;
            this.customerRow.StylePriority.UseFont = false;
            this.customerRow.StylePriority.UsePadding = false;
            this.customerRow.StylePriority.UseTextAlignment = false;
            this.customerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.customerRow.Weight = 1.1315158559667984D;
            // 
            // customerCell1
            // 
            this.customerCell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.customerNameLabel,
            this.customerAddressLabel});
            this.customerCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.customerCell1.Multiline = true;
            this.customerCell1.Name = StringLookup.Get(19982);
            this.customerCell1.StylePriority.UseFont = false;
            this.customerCell1.Weight = 1D;
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20009))});
            this.customerNameLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.customerNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.customerNameLabel.Name = StringLookup.Get(7338);
            this.customerNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerNameLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.customerNameLabel.StylePriority.UseFont = false;
            this.customerNameLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelAfterFirstPage);
            // 
            // customerAddressLabel
            // 
            this.customerAddressLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050))});
            this.customerAddressLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.customerAddressLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.customerAddressLabel.Name = StringLookup.Get(6778);
            this.customerAddressLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerAddressLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.customerAddressLabel.StylePriority.UseFont = false;
            this.customerAddressLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelAfterFirstPage);
            // 
            // customerCell2
            // 
            this.customerCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
            this.customerCell2.Name = StringLookup.Get(18225);
            this.customerCell2.StylePriority.UseTextAlignment = false;
            this.customerCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.customerCell2.Weight = 0.7402228369731332D;
            // 
            // customerCell3
            // 
            this.customerCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
            this.customerCell3.Name = StringLookup.Get(18512);
            this.customerCell3.Weight = 1.8234014412878374D;
            // 
            // customerCell4
            // 
            this.customerCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
            this.customerCell4.Name = StringLookup.Get(18431);
            this.customerCell4.StylePriority.UseTextAlignment = false;
            this.customerCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.customerCell4.Weight = 0.5715557303222443D;
            // 
            // customerCell5
            // 
            this.customerCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
            this.customerCell5.Name = StringLookup.Get(18485);
            this.customerCell5.StylePriority.UseTextAlignment = false;
            this.customerCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.customerCell5.TextFormatString = StringLookup.Get(20142);
            this.customerCell5.Weight = 0.7267501070604448D;
            // 
            // customerCell6
            // 
            this.customerCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
            this.customerCell6.Name = StringLookup.Get(18591);
            this.customerCell6.StylePriority.UseTextAlignment = false;
            this.customerCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.customerCell6.TextFormatString = StringLookup.Get(20142);
            this.customerCell6.Weight = 0.8782927213294732D;
            // 
            // letterGroupHeader
            // 
            this.letterGroupHeader.Expanded = false;
            this.letterGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(20176), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.letterGroupHeader.HeightF = 0F;
            this.letterGroupHeader.Level = 1;
            this.letterGroupHeader.Name = StringLookup.Get(20191);
            // 
            // statementGroupFooter
            // 
            this.statementGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.statementFooterLabel1,
            this.statementFooterLabel2});
            this.statementGroupFooter.HeightF = 23.00001F;
            this.statementGroupFooter.Name = StringLookup.Get(20230);
            // 
            // statementFooterLabel1
            // 
            this.statementFooterLabel1.AutoWidth = true;
            this.statementFooterLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.statementFooterLabel1.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.statementFooterLabel1.Name = StringLookup.Get(7614);
            this.statementFooterLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.statementFooterLabel1.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.statementFooterLabel1.StylePriority.UseFont = false;
            this.statementFooterLabel1.StylePriority.UseTextAlignment = false;
            this.statementFooterLabel1.Text = StringLookup.Get(20265);
            this.statementFooterLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // statementFooterLabel2
            // 
            this.statementFooterLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.statementFooterLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.statementFooterLabel2.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.statementFooterLabel2.Name = StringLookup.Get(6654);
            this.statementFooterLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.statementFooterLabel2.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.statementFooterLabel2.StylePriority.UseFont = false;
            this.statementFooterLabel2.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.statementFooterLabel2.Summary = xrSummary1;
            this.statementFooterLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.statementFooterLabel2.TextFormatString = StringLookup.Get(20142);
            // 
            // paymentGroupHeader
            // 
            this.paymentGroupHeader.Expanded = false;
            this.paymentGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(20345), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.paymentGroupHeader.HeightF = 0F;
            this.paymentGroupHeader.Name = StringLookup.Get(20360);
            this.paymentGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPageCounter);
            // 
            // invoiceGroupFooter
            // 
            this.invoiceGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.logoCaptionLabel,
            this.invoiceFooterLabel});
            this.invoiceGroupFooter.HeightF = 25.17052F;
            this.invoiceGroupFooter.Level = 1;
            this.invoiceGroupFooter.Name = StringLookup.Get(20395);
            // 
            // logoCaptionLabel
            // 
            this.logoCaptionLabel.AutoWidth = true;
            this.logoCaptionLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.logoCaptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.logoCaptionLabel.Name = StringLookup.Get(7414);
            this.logoCaptionLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.logoCaptionLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.logoCaptionLabel.StylePriority.UseFont = false;
            this.logoCaptionLabel.StylePriority.UseTextAlignment = false;
            this.logoCaptionLabel.Text = StringLookup.Get(20432);
            this.logoCaptionLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // invoiceFooterLabel
            // 
            this.invoiceFooterLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.invoiceFooterLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.invoiceFooterLabel.Name = StringLookup.Get(20487);
            this.invoiceFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceFooterLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.invoiceFooterLabel.StylePriority.UseFont = false;
            this.invoiceFooterLabel.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.invoiceFooterLabel.Summary = xrSummary2;
            this.invoiceFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.invoiceFooterLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(CollectionLetterDTO);
            this.objectDataSource.Name = StringLookup.Get(10978);
            // 
            // signatureLabel
            // 
            this.signatureLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20506))});
            this.signatureLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.signatureLabel.LocationFloat = new DevExpress.Utils.PointFloat(24.00185F, 87.9165F);
            this.signatureLabel.Name = StringLookup.Get(6710);
            this.signatureLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.signatureLabel.SizeF = new System.Drawing.SizeF(316.3195F, 22.22217F);
            this.signatureLabel.StylePriority.UseFont = false;
            // 
            // totalsTable
            // 
            this.totalsTable.BorderColor = System.Drawing.Color.Silver;
            this.totalsTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.totalsTable.BorderWidth = 0.5F;
            this.totalsTable.LocationFloat = new DevExpress.Utils.PointFloat(425.2584F, 6.249873F);
            this.totalsTable.Name = StringLookup.Get(7650);
            this.totalsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.totalsRow,
            this.totalsRow2,
            this.notesRow2,
            this.paymentRow,
            this.paymentRow2});
            this.totalsTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.totalsTable.StylePriority.UseBorderColor = false;
            this.totalsTable.StylePriority.UseBorders = false;
            this.totalsTable.StylePriority.UseBorderWidth = false;
            // 
            // totalsRow
            // 
            this.totalsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsCell1});
            this.totalsRow.Name = StringLookup.Get(7667);
            this.totalsRow.Weight = 0.6575344218122801D;
            // 
            // totalsCell1
            // 
            this.totalsCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.totalsCell1.Name = StringLookup.Get(7690);
            this.totalsCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalsCell1.StylePriority.UseFont = false;
            this.totalsCell1.StylePriority.UsePadding = false;
            this.totalsCell1.StylePriority.UseTextAlignment = false;
            this.totalsCell1.Text = StringLookup.Get(20539);
            this.totalsCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.totalsCell1.Weight = 2D;
            // 
            // totalsRow2
            // 
            this.totalsRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsRow2Cell1});
            this.totalsRow2.Name = StringLookup.Get(12364);
            this.totalsRow2.Weight = 1.4273971266929495D;
            // 
            // totalsRow2Cell1
            // 
            this.totalsRow2Cell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.notesTable});
            this.totalsRow2Cell1.Name = StringLookup.Get(7762);
            this.totalsRow2Cell1.Weight = 2D;
            // 
            // notesTable
            // 
            this.notesTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.notesTable.Name = StringLookup.Get(17839);
            this.notesTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.notesRow});
            this.notesTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // notesRow
            // 
            this.notesRow.BorderColor = System.Drawing.Color.Transparent;
            this.notesRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.notesCell1,
            this.notesCell2,
            this.notesCell3,
            this.notesCell4});
            this.notesRow.Name = StringLookup.Get(18200);
            this.notesRow.StylePriority.UseBorderColor = false;
            this.notesRow.Weight = 1.546666023763119D;
            // 
            // notesCell1
            // 
            this.notesCell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.logoPicture,
            this.separatorShape1});
            this.notesCell1.Name = StringLookup.Get(7724);
            this.notesCell1.Weight = 1D;
            // 
            // logoPicture
            // 
            this.logoPicture.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.logoPicture.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.logoPicture.Name = StringLookup.Get(20678);
            this.logoPicture.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.logoPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // separatorShape1
            // 
            this.separatorShape1.BorderWidth = 1F;
            this.separatorShape1.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.separatorShape1.Name = StringLookup.Get(17337);
            this.separatorShape1.Shape = shapeRectangle1;
            this.separatorShape1.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.separatorShape1.StylePriority.UseBorderWidth = false;
            // 
            // notesCell2
            // 
            this.notesCell2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox2,
            this.divider});
            this.notesCell2.Name = StringLookup.Get(7796);
            this.notesCell2.Weight = 1D;
            // 
            // pictureBox2
            // 
            this.pictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20705)));
            this.pictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 5.333324F);
            this.pictureBox2.Name = StringLookup.Get(20756);
            this.pictureBox2.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // divider
            // 
            this.divider.BorderWidth = 1F;
            this.divider.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.divider.Name = StringLookup.Get(16876);
            this.divider.Shape = shapeRectangle2;
            this.divider.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.divider.StylePriority.UseBorderWidth = false;
            // 
            // notesCell3
            // 
            this.notesCell3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox3,
            this.separatorShape2});
            this.notesCell3.Name = StringLookup.Get(17487);
            this.notesCell3.Weight = 1D;
            // 
            // pictureBox3
            // 
            this.pictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20783)));
            this.pictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(10.44067F, 5.333324F);
            this.pictureBox3.Name = StringLookup.Get(20834);
            this.pictureBox3.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // separatorShape2
            // 
            this.separatorShape2.BorderWidth = 1F;
            this.separatorShape2.LocationFloat = new DevExpress.Utils.PointFloat(63.65155F, 11.99999F);
            this.separatorShape2.Name = StringLookup.Get(16848);
            this.separatorShape2.Shape = shapeRectangle3;
            this.separatorShape2.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.separatorShape2.StylePriority.UseBorderWidth = false;
            // 
            // notesCell4
            // 
            this.notesCell4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox4,
            this.separatorShape3});
            this.notesCell4.Name = StringLookup.Get(17545);
            this.notesCell4.Weight = 0.9852605256781558D;
            // 
            // pictureBox4
            // 
            this.pictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20861)));
            this.pictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 5.333324F);
            this.pictureBox4.Name = StringLookup.Get(20912);
            this.pictureBox4.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // separatorShape3
            // 
            this.separatorShape3.BorderWidth = 1F;
            this.separatorShape3.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.separatorShape3.Name = StringLookup.Get(16831);
            this.separatorShape3.Shape = shapeRectangle4;
            this.separatorShape3.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.separatorShape3.StylePriority.UseBorderWidth = false;
            // 
            // notesRow2
            // 
            this.notesRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.notesRow2Cell1,
            this.notesRow2Cell2});
            this.notesRow2.Name = StringLookup.Get(12069);
            this.notesRow2.Weight = 0.9493143069913844D;
            // 
            // notesRow2Cell1
            // 
            this.notesRow2Cell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.notesRow2Cell1.Name = StringLookup.Get(17129);
            this.notesRow2Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.notesRow2Cell1.StylePriority.UseFont = false;
            this.notesRow2Cell1.StylePriority.UsePadding = false;
            this.notesRow2Cell1.Text = StringLookup.Get(20939);
            this.notesRow2Cell1.Weight = 1D;
            // 
            // notesRow2Cell2
            // 
            this.notesRow2Cell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.notesRow2Cell2.Name = StringLookup.Get(17209);
            this.notesRow2Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.notesRow2Cell2.StylePriority.UseFont = false;
            this.notesRow2Cell2.StylePriority.UsePadding = false;
            this.notesRow2Cell2.Text = StringLookup.Get(20962);
            this.notesRow2Cell2.Weight = 1D;
            // 
            // paymentRow
            // 
            this.paymentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.paymentCell1,
            this.paymentCell2});
            this.paymentRow.Name = StringLookup.Get(20991);
            this.paymentRow.Weight = 0.9771696386933757D;
            // 
            // paymentCell1
            // 
            this.paymentCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.paymentCell1.Name = StringLookup.Get(17354);
            this.paymentCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.paymentCell1.StylePriority.UseFont = false;
            this.paymentCell1.StylePriority.UsePadding = false;
            this.paymentCell1.Text = StringLookup.Get(21016);
            this.paymentCell1.Weight = 1D;
            // 
            // paymentCell2
            // 
            this.paymentCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.paymentCell2.Name = StringLookup.Get(17381);
            this.paymentCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.paymentCell2.StylePriority.UseFont = false;
            this.paymentCell2.StylePriority.UsePadding = false;
            this.paymentCell2.Text = StringLookup.Get(21035);
            this.paymentCell2.Weight = 1D;
            // 
            // paymentRow2
            // 
            this.paymentRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.paymentRow2Cell1,
            this.paymentRow2Cell2});
            this.paymentRow2.Name = StringLookup.Get(21054);
            this.paymentRow2.Weight = 0.9885845058100102D;
            // 
            // paymentRow2Cell1
            // 
            this.paymentRow2Cell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.paymentRow2Cell1.Name = StringLookup.Get(17408);
            this.paymentRow2Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.paymentRow2Cell1.StylePriority.UseFont = false;
            this.paymentRow2Cell1.StylePriority.UsePadding = false;
            this.paymentRow2Cell1.StylePriority.UseTextAlignment = false;
            this.paymentRow2Cell1.Text = StringLookup.Get(21079);
            this.paymentRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.paymentRow2Cell1.Weight = 1D;
            // 
            // paymentRow2Cell2
            // 
            this.paymentRow2Cell2.Name = StringLookup.Get(17435);
            this.paymentRow2Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.paymentRow2Cell2.StylePriority.UsePadding = false;
            this.paymentRow2Cell2.Weight = 1D;
            // 
            // secondDetailReport
            // 
            this.secondDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.secondDetailBand,
            this.invoiceGroupHeader});
            this.secondDetailReport.DataMember = StringLookup.Get(14412);
            this.secondDetailReport.DataSource = this.objectDataSource;
            this.secondDetailReport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
            this.secondDetailReport.Level = 1;
            this.secondDetailReport.Name = StringLookup.Get(9522);
            // 
            // secondDetailBand
            // 
            this.secondDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryTable});
            this.secondDetailBand.HeightF = 25F;
            this.secondDetailBand.Name = StringLookup.Get(21209);
            this.secondDetailBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBand});
            // 
            // summaryTable
            // 
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.summaryTable.Name = StringLookup.Get(11484);
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryRow});
            this.summaryTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // summaryRow
            // 
            this.summaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryCell1,
            this.summaryCell2,
            this.summaryCell3,
            this.summaryCell4});
            this.summaryRow.Name = StringLookup.Get(11160);
            this.summaryRow.Weight = 11.5D;
            // 
            // summaryCell1
            // 
            this.summaryCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
            this.summaryCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.summaryCell1.Name = StringLookup.Get(8144);
            this.summaryCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell1.StylePriority.UseFont = false;
            this.summaryCell1.StylePriority.UsePadding = false;
            this.summaryCell1.StylePriority.UseTextAlignment = false;
            this.summaryCell1.Text = StringLookup.Get(8144);
            this.summaryCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell1.Weight = 0.2518891687657431D;
            // 
            // summaryCell2
            // 
            this.summaryCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
            this.summaryCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.summaryCell2.Name = StringLookup.Get(11732);
            this.summaryCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell2.StylePriority.UseFont = false;
            this.summaryCell2.StylePriority.UsePadding = false;
            this.summaryCell2.StylePriority.UseTextAlignment = false;
            this.summaryCell2.Text = StringLookup.Get(11732);
            this.summaryCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell2.Weight = 0.2518891687657431D;
            // 
            // summaryCell3
            // 
            this.summaryCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.summaryCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.summaryCell3.Name = StringLookup.Get(11759);
            this.summaryCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell3.StylePriority.UseFont = false;
            this.summaryCell3.StylePriority.UsePadding = false;
            this.summaryCell3.StylePriority.UseTextAlignment = false;
            this.summaryCell3.Text = StringLookup.Get(11759);
            this.summaryCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell3.Weight = 0.2518891687657431D;
            // 
            // summaryCell4
            // 
            this.summaryCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
            this.summaryCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.summaryCell4.Name = StringLookup.Get(11786);
            this.summaryCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell4.StylePriority.UseFont = false;
            this.summaryCell4.StylePriority.UsePadding = false;
            this.summaryCell4.StylePriority.UseTextAlignment = false;
            this.summaryCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryCell4.TextFormatString = StringLookup.Get(20142);
            this.summaryCell4.Weight = 0.2518891687657431D;
            // 
            // subBand
            // 
            this.subBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextFooter});
            this.subBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.subBand.HeightF = 23F;
            this.subBand.Name = StringLookup.Get(21244);
            // 
            // richTextFooter
            // 
            this.richTextFooter.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
            this.richTextFooter.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.richTextFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richTextFooter.Name = StringLookup.Get(10273);
            this.richTextFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextFooter.SerializableRtfString = resources.GetString(StringLookup.Get(10296));
            this.richTextFooter.SizeF = new System.Drawing.SizeF(796.9996F, 23F);
            // 
            // invoiceGroupHeader
            // 
            this.invoiceGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.invoiceHeaderTable});
            this.invoiceGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21283), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.invoiceGroupHeader.HeightF = 50F;
            this.invoiceGroupHeader.Name = StringLookup.Get(21302);
            this.invoiceGroupHeader.RepeatEveryPage = true;
            // 
            // invoiceHeaderTable
            // 
            this.invoiceHeaderTable.BackColor = System.Drawing.Color.Gainsboro;
            this.invoiceHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.invoiceHeaderTable.Name = StringLookup.Get(11838);
            this.invoiceHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.subBandRow,
            this.invoiceHeaderRow});
            this.invoiceHeaderTable.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.invoiceHeaderTable.StylePriority.UseBackColor = false;
            // 
            // subBandRow
            // 
            this.subBandRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subBandCell});
            this.subBandRow.Name = StringLookup.Get(7891);
            this.subBandRow.Weight = 11.5D;
            // 
            // subBandCell
            // 
            this.subBandCell.BackColor = System.Drawing.Color.Transparent;
            this.subBandCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.subBandCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subBandCell.Name = StringLookup.Get(7830);
            this.subBandCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subBandCell.StylePriority.UseBackColor = false;
            this.subBandCell.StylePriority.UseBorders = false;
            this.subBandCell.StylePriority.UseFont = false;
            this.subBandCell.StylePriority.UsePadding = false;
            this.subBandCell.StylePriority.UseTextAlignment = false;
            this.subBandCell.Text = StringLookup.Get(21329);
            this.subBandCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.subBandCell.Weight = 1.0075566750629723D;
            // 
            // invoiceHeaderRow
            // 
            this.invoiceHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.invoiceHeaderCell1,
            this.invoiceHeaderCell2,
            this.invoiceHeaderCell3,
            this.invoiceHeaderCell4});
            this.invoiceHeaderRow.Name = StringLookup.Get(11501);
            this.invoiceHeaderRow.Weight = 11.5D;
            // 
            // invoiceHeaderCell1
            // 
            this.invoiceHeaderCell1.BackColor = System.Drawing.Color.Transparent;
            this.invoiceHeaderCell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.invoiceHeaderCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceHeaderCell1.Name = StringLookup.Get(12719);
            this.invoiceHeaderCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceHeaderCell1.StylePriority.UseBackColor = false;
            this.invoiceHeaderCell1.StylePriority.UseBorders = false;
            this.invoiceHeaderCell1.StylePriority.UseFont = false;
            this.invoiceHeaderCell1.StylePriority.UsePadding = false;
            this.invoiceHeaderCell1.StylePriority.UseTextAlignment = false;
            this.invoiceHeaderCell1.Text = StringLookup.Get(15246);
            this.invoiceHeaderCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.invoiceHeaderCell1.Weight = 0.2518891687657431D;
            // 
            // invoiceHeaderCell2
            // 
            this.invoiceHeaderCell2.BackColor = System.Drawing.Color.Transparent;
            this.invoiceHeaderCell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.invoiceHeaderCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceHeaderCell2.Name = StringLookup.Get(12746);
            this.invoiceHeaderCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceHeaderCell2.StylePriority.UseBackColor = false;
            this.invoiceHeaderCell2.StylePriority.UseBorders = false;
            this.invoiceHeaderCell2.StylePriority.UseFont = false;
            this.invoiceHeaderCell2.StylePriority.UsePadding = false;
            this.invoiceHeaderCell2.StylePriority.UseTextAlignment = false;
            this.invoiceHeaderCell2.Text = StringLookup.Get(21366);
            this.invoiceHeaderCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.invoiceHeaderCell2.Weight = 0.2518891687657431D;
            // 
            // invoiceHeaderCell3
            // 
            this.invoiceHeaderCell3.BackColor = System.Drawing.Color.Transparent;
            this.invoiceHeaderCell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.invoiceHeaderCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceHeaderCell3.Name = StringLookup.Get(12927);
            this.invoiceHeaderCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceHeaderCell3.StylePriority.UseBackColor = false;
            this.invoiceHeaderCell3.StylePriority.UseBorders = false;
            this.invoiceHeaderCell3.StylePriority.UseFont = false;
            this.invoiceHeaderCell3.StylePriority.UsePadding = false;
            this.invoiceHeaderCell3.StylePriority.UseTextAlignment = false;
            this.invoiceHeaderCell3.Text = StringLookup.Get(21375);
            this.invoiceHeaderCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.invoiceHeaderCell3.Weight = 0.2518891687657431D;
            // 
            // invoiceHeaderCell4
            // 
            this.invoiceHeaderCell4.BackColor = System.Drawing.Color.Transparent;
            this.invoiceHeaderCell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.invoiceHeaderCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceHeaderCell4.Name = StringLookup.Get(12424);
            this.invoiceHeaderCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceHeaderCell4.StylePriority.UseBackColor = false;
            this.invoiceHeaderCell4.StylePriority.UseBorders = false;
            this.invoiceHeaderCell4.StylePriority.UseFont = false;
            this.invoiceHeaderCell4.StylePriority.UsePadding = false;
            this.invoiceHeaderCell4.StylePriority.UseTextAlignment = false;
            this.invoiceHeaderCell4.Text = StringLookup.Get(15317);
            this.invoiceHeaderCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.invoiceHeaderCell4.Weight = 0.2518891687657431D;
            // 
            // letterGroupFooter
            // 
            this.letterGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.letterFooterLabel});
            this.letterGroupFooter.HeightF = 28.125F;
            this.letterGroupFooter.Name = StringLookup.Get(21404);
            // 
            // letterFooterLabel
            // 
            this.letterFooterLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.letterFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.letterFooterLabel.Name = StringLookup.Get(7016);
            this.letterFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.letterFooterLabel.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
            this.letterFooterLabel.StylePriority.UseFont = false;
            this.letterFooterLabel.StylePriority.UseTextAlignment = false;
            this.letterFooterLabel.Text = StringLookup.Get(21447);
            this.letterFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // logoParameter
            // 
            this.logoParameter.Name = StringLookup.Get(21492);
            this.logoParameter.Type = typeof(bool);
            this.logoParameter.ValueInfo = StringLookup.Get(10051);
            // 
            // titleParameter
            // 
            this.titleParameter.Name = StringLookup.Get(21539);
            // 
            // calculatedField
            // 
            this.calculatedField.DataMember = StringLookup.Get(21572);
            this.calculatedField.Expression = StringLookup.Get(21585);
            this.calculatedField.Name = StringLookup.Get(21789);
            // 
            // reportDateParameter
            // 
            this.reportDateParameter.Description = StringLookup.Get(2562);
            this.reportDateParameter.Name = StringLookup.Get(2562);
            // 
            // periodParameter
            // 
            this.periodParameter.Description = StringLookup.Get(21818);
            this.periodParameter.Name = StringLookup.Get(21818);
            // 
            // reportTitleParameter
            // 
            this.reportTitleParameter.Description = StringLookup.Get(21843);
            this.reportTitleParameter.Name = StringLookup.Get(21843);
            // 
            // reportNoteParameter
            // 
            this.reportNoteParameter.Description = StringLookup.Get(21864);
            this.reportNoteParameter.Name = StringLookup.Get(21864);
            // 
            // customerGroupHeader
            // 
            this.customerGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.paymentLabel1,
            this.statementLabel,
            this.signatureLabel,
            this.totalsTable,
            this.accountLabel});
            this.customerGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.customerGroupHeader.HeightF = 159.3749F;
            this.customerGroupHeader.Level = 1;
            this.customerGroupHeader.Name = StringLookup.Get(21908);
            this.customerGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.customerSubBand1,
            this.customerSubBand2,
            this.customerSubBand3,
            this.customerSubBand4});
            // 
            // paymentLabel1
            // 
            this.paymentLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(21951))});
            this.paymentLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.paymentLabel1.LocationFloat = new DevExpress.Utils.PointFloat(24.00185F, 64.91648F);
            this.paymentLabel1.Multiline = true;
            this.paymentLabel1.Name = StringLookup.Get(7262);
            this.paymentLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.paymentLabel1.SizeF = new System.Drawing.SizeF(316.3195F, 23.00001F);
            this.paymentLabel1.StylePriority.UseFont = false;
            // 
            // statementLabel
            // 
            this.statementLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(21980))});
            this.statementLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.statementLabel.LocationFloat = new DevExpress.Utils.PointFloat(24.00185F, 110.1387F);
            this.statementLabel.Name = StringLookup.Get(7384);
            this.statementLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.statementLabel.SizeF = new System.Drawing.SizeF(316.3195F, 22.22217F);
            this.statementLabel.StylePriority.UseFont = false;
            // 
            // customerSubBand1
            // 
            this.customerSubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextBody1});
            this.customerSubBand1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22027))});
            this.customerSubBand1.HeightF = 317.0834F;
            this.customerSubBand1.Name = StringLookup.Get(22098);
            // 
            // richTextBody1
            // 
            this.richTextBody1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.richTextBody1.LocationFloat = new DevExpress.Utils.PointFloat(13.99997F, 0F);
            this.richTextBody1.Name = StringLookup.Get(11948);
            this.richTextBody1.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.richTextBody1.SizeF = new System.Drawing.SizeF(770.9916F, 317.0834F);
            // 
            // customerSubBand2
            // 
            this.customerSubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextBody2});
            this.customerSubBand2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22141))});
            this.customerSubBand2.HeightF = 390.625F;
            this.customerSubBand2.Name = StringLookup.Get(22214);
            // 
            // richTextBody2
            // 
            this.richTextBody2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.richTextBody2.LocationFloat = new DevExpress.Utils.PointFloat(13.00421F, 0F);
            this.richTextBody2.Name = StringLookup.Get(11304);
            this.richTextBody2.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
            this.richTextBody2.SizeF = new System.Drawing.SizeF(770.9916F, 390.625F);
            // 
            // customerSubBand3
            // 
            this.customerSubBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextBody3});
            this.customerSubBand3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22257))});
            this.customerSubBand3.HeightF = 352.0833F;
            this.customerSubBand3.Name = StringLookup.Get(22330);
            // 
            // richTextBody3
            // 
            this.richTextBody3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.richTextBody3.LocationFloat = new DevExpress.Utils.PointFloat(13.00414F, 0F);
            this.richTextBody3.Name = StringLookup.Get(10671);
            this.richTextBody3.SerializableRtfString = resources.GetString(StringLookup.Get(10694));
            this.richTextBody3.SizeF = new System.Drawing.SizeF(770.9915F, 352.0833F);
            // 
            // customerSubBand4
            // 
            this.customerSubBand4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.balanceLabel,
            this.dueLabel});
            this.customerSubBand4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22371))});
            this.customerSubBand4.HeightF = 32.3611F;
            this.customerSubBand4.Name = StringLookup.Get(22464);
            // 
            // balanceLabel
            // 
            this.balanceLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.balanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.balanceLabel.Name = StringLookup.Get(6922);
            this.balanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceLabel.SizeF = new System.Drawing.SizeF(99.99998F, 16.66667F);
            this.balanceLabel.StylePriority.UseFont = false;
            this.balanceLabel.Text = StringLookup.Get(22497);
            // 
            // dueLabel
            // 
            this.dueLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(22514))});
            this.dueLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.dueLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 16.66666F);
            this.dueLabel.Name = StringLookup.Get(6822);
            this.dueLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.dueLabel.SizeF = new System.Drawing.SizeF(796.9998F, 15.69444F);
            this.dueLabel.StylePriority.UseFont = false;
            this.dueLabel.Text = StringLookup.Get(6822);
            // 
            // statementGroupHeader
            // 
            this.statementGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.statementTable});
            this.statementGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.statementGroupHeader.HeightF = 38.3796F;
            this.statementGroupHeader.Name = StringLookup.Get(22547);
            this.statementGroupHeader.RepeatEveryPage = true;
            // 
            // statementTable
            // 
            this.statementTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.statementTable.Name = StringLookup.Get(17984);
            this.statementTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.statementRow});
            this.statementTable.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
            // 
            // statementRow
            // 
            this.statementRow.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.statementRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.statementCell1,
            this.statementCell2,
            this.statementCell3,
            this.statementCell4,
            this.statementCell5,
            this.statementCell6});
            this.statementRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.statementRow.Name = StringLookup.Get(18406);
            this.statementRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.statementRow.StylePriority.UseBackColor = false;
            this.statementRow.StylePriority.UseFont = false;
            this.statementRow.StylePriority.UsePadding = false;
            this.statementRow.StylePriority.UseTextAlignment = false;
            this.statementRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.statementRow.Weight = 1.5351841735839842D;
            // 
            // statementCell1
            // 
            this.statementCell1.BackColor = System.Drawing.Color.Transparent;
            this.statementCell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.statementCell1.Multiline = true;
            this.statementCell1.Name = StringLookup.Get(17609);
            this.statementCell1.StylePriority.UseBackColor = false;
            this.statementCell1.StylePriority.UseBorders = false;
            this.statementCell1.Text = StringLookup.Get(22590);
            this.statementCell1.Weight = 1D;
            // 
            // statementCell2
            // 
            this.statementCell2.BackColor = System.Drawing.Color.Transparent;
            this.statementCell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.statementCell2.Name = StringLookup.Get(17702);
            this.statementCell2.StylePriority.UseBackColor = false;
            this.statementCell2.StylePriority.UseBorders = false;
            this.statementCell2.StylePriority.UseTextAlignment = false;
            this.statementCell2.Text = StringLookup.Get(22635);
            this.statementCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.statementCell2.Weight = 0.7402228369731332D;
            // 
            // statementCell3
            // 
            this.statementCell3.BackColor = System.Drawing.Color.Transparent;
            this.statementCell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.statementCell3.Name = StringLookup.Get(17729);
            this.statementCell3.StylePriority.UseBackColor = false;
            this.statementCell3.StylePriority.UseBorders = false;
            this.statementCell3.Text = StringLookup.Get(22652);
            this.statementCell3.Weight = 1.8234014412878374D;
            // 
            // statementCell4
            // 
            this.statementCell4.BackColor = System.Drawing.Color.Transparent;
            this.statementCell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.statementCell4.Name = StringLookup.Get(18001);
            this.statementCell4.StylePriority.UseBackColor = false;
            this.statementCell4.StylePriority.UseBorders = false;
            this.statementCell4.StylePriority.UseTextAlignment = false;
            this.statementCell4.Text = StringLookup.Get(22675);
            this.statementCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.statementCell4.Weight = 0.5715557303222443D;
            // 
            // statementCell5
            // 
            this.statementCell5.BackColor = System.Drawing.Color.Transparent;
            this.statementCell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.statementCell5.Name = StringLookup.Get(22686);
            this.statementCell5.StylePriority.UseBackColor = false;
            this.statementCell5.StylePriority.UseBorders = false;
            this.statementCell5.StylePriority.UseTextAlignment = false;
            this.statementCell5.Text = StringLookup.Get(22713);
            this.statementCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.statementCell5.Weight = 0.7267501070604448D;
            // 
            // statementCell6
            // 
            this.statementCell6.BackColor = System.Drawing.Color.Transparent;
            this.statementCell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.statementCell6.Name = StringLookup.Get(22734);
            this.statementCell6.StylePriority.UseBackColor = false;
            this.statementCell6.StylePriority.UseBorders = false;
            this.statementCell6.StylePriority.UseTextAlignment = false;
            this.statementCell6.Text = StringLookup.Get(15317);
            this.statementCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.statementCell6.Weight = 0.8782927213294732D;
            // 
            // paymentLabel2
            // 
            this.paymentLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646))});
            this.paymentLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.paymentLabel2.LocationFloat = new DevExpress.Utils.PointFloat(14.00001F, 8.916664F);
            this.paymentLabel2.Multiline = true;
            this.paymentLabel2.Name = StringLookup.Get(31673);
            this.paymentLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.paymentLabel2.SizeF = new System.Drawing.SizeF(347.3056F, 51.12498F);
            this.paymentLabel2.StylePriority.UseFont = false;
            this.paymentLabel2.StylePriority.UseTextAlignment = false;
            this.paymentLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // CollectionLettersFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.accountGroupHeader,
            this.firstDetailReport,
            this.secondDetailReport,
            this.letterGroupFooter,
            this.customerGroupHeader,
            this.statementGroupHeader});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.customerNameParameter,
            this.invoiceNumberParameter,
            this.dueDateParameter,
            this.amountParameter,
            this.logoParameter,
            this.titleParameter,
            this.reportDateParameter,
            this.periodParameter,
            this.reportTitleParameter,
            this.reportNoteParameter});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(14244);
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.BeforeReportPrint);
            this.AfterPrint += new System.EventHandler(this.HandleReportLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBody1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBody2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBody3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
