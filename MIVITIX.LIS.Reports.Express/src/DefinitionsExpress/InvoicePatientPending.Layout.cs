/*
 * Builds the report layout in code: bands, tables, labels, parameters and an object data source
 * typed to InvoiceViewModel, with every name, text and binding expression fetched from
 * StringLookup by number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using SubBand = DevExpress.XtraReports.UI.SubBand;


namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(ReportArea.Billing,true,"Purchase Module")]
    public partial class InvoicePatientPending : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Controls are created first and configured between BeginInit and EndInit; the
        /// page-counter reset and increment handlers are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatientPending));
            Code128Generator code128Generator1 = new Code128Generator();
            ShapeRectangle shapeRectangle1 = new ShapeRectangle();
            ShapeRectangle shapeRectangle2 = new ShapeRectangle();
            ShapeRectangle shapeRectangle3 = new ShapeRectangle();
            ShapeRectangle shapeRectangle4 = new ShapeRectangle();
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            this.detailBand = new DetailBand();
            this.topMarginBand = new TopMarginBand();
            this.titleLabel = new XRLabel();
            this.subtitleLabel = new XRLabel();
            this.startDateParameter = new Parameter();
            this.logoPictureBox = new XRPictureBox();
            this.footerLabel = new XRLabel();
            this.bottomMarginBand = new BottomMarginBand();
            this.pageInfoFooter = new XRPageInfo();
            this.pageNumberInfo = new XRPageInfo();
            this.reportTitleLabel = new XRLabel();
            this.statusParameter = new Parameter();
            this.endDateParameter = new Parameter();
            this.patientIdParameter = new Parameter();
            this.invoiceGroupHeader = new GroupHeaderBand();
            this.termsContentRichText = new XRRichText();
            this.barCode = new XRBarCode();
            this.barCodeTable = new XRTable();
            this.barCodeRow = new XRTableRow();
            this.barCodeCell1 = new XRTableCell();
            this.barCodeCell2 = new XRTableCell();
            this.barCodeCell3 = new XRTableCell();
            this.barCodeSecondRow = new XRTableRow();
            this.barCodeSecondRowCell1 = new XRTableCell();
            this.barCodeSecondRowCell2 = new XRTableCell();
            this.barCodeSecondRowCell3 = new XRTableCell();
            this.barCodeThirdRow = new XRTableRow();
            this.barCodeThirdRowCell1 = new XRTableCell();
            this.invoiceGroupLabel = new XRLabel();
            this.patientDetailReport = new DetailReportBand();
            this.patientDetailBand = new DetailBand();
            this.invoiceDetailReport = new DetailReportBand();
            this.invoiceDetailBand = new DetailBand();
            this.footerTable = new XRTable();
            this.footerRow = new XRTableRow();
            this.footerCell = new XRTableCell();
            this.footerNoteLabel = new XRLabel();
            this.footerAmountLabel = new XRLabel();
            this.footerCell1 = new XRTableCell();
            this.footerCell2 = new XRTableCell();
            this.footerCell3 = new XRTableCell();
            this.footerCell4 = new XRTableCell();
            this.footerCell5 = new XRTableCell();
            this.invoiceDataSource = new ObjectDataSource(this.components);
            this.summaryGroupHeader = new GroupHeaderBand();
            this.dueDateLabel = new XRLabel();
            this.signatureLabel = new XRLabel();
            this.addressTable = new XRTable();
            this.addressRow1 = new XRTableRow();
            this.addressRow1Cell1 = new XRTableCell();
            this.addressRow2 = new XRTableRow();
            this.addressRow2Cell1 = new XRTableCell();
            this.totalsTable = new XRTable();
            this.totalsRow = new XRTableRow();
            this.totalsCell1 = new XRTableCell();
            this.secondaryPictureBox = new XRPictureBox();
            this.detailShape1 = new XRShape();
            this.totalsCell2 = new XRTableCell();
            this.paymentPictureBox1 = new XRPictureBox();
            this.signatureShape = new XRShape();
            this.totalsCell3 = new XRTableCell();
            this.paymentPictureBox2 = new XRPictureBox();
            this.detailShape2 = new XRShape();
            this.totalsCell4 = new XRTableCell();
            this.paymentPictureBox3 = new XRPictureBox();
            this.detailShape3 = new XRShape();
            this.totalsSecondRow = new XRTableRow();
            this.totalsSecondRowCell1 = new XRTableCell();
            this.totalsSecondRowCell2 = new XRTableCell();
            this.totalsThirdRow = new XRTableRow();
            this.totalsThirdRowCell1 = new XRTableCell();
            this.totalsThirdRowCell2 = new XRTableCell();
            this.totalsFourthRow = new XRTableRow();
            this.totalsFourthRowCell1 = new XRTableCell();
            this.totalsFourthRowCell2 = new XRTableCell();
            this.richTextSubBand = new SubBand();
            this.noteRichText = new XRRichText();
            this.notesSubBand = new SubBand();
            this.notesRichText = new XRRichText();
            this.termsSubBand = new SubBand();
            this.termsRichText = new XRRichText();
            this.signatureSubBand = new SubBand();
            this.remittanceLabel = new XRLabel();
            this.termsLabel = new XRLabel();
            this.summaryGroupFooter = new GroupFooterBand();
            this.amountDueLabel = new XRLabel();
            this.summaryLabel = new XRLabel();
            this.headerGroupHeader = new GroupHeaderBand();
            this.headerTable = new XRTable();
            this.headerRow = new XRTableRow();
            this.headerCell1 = new XRTableCell();
            this.headerCell2 = new XRTableCell();
            this.headerCell3 = new XRTableCell();
            this.headerCell4 = new XRTableCell();
            this.headerCell5 = new XRTableCell();
            this.headerCell6 = new XRTableCell();
            this.detailGroupHeader = new GroupHeaderBand();
            this.detailGroupFooter = new GroupFooterBand();
            this.balanceLabel = new XRLabel();
            this.detailGroupLabel = new XRLabel();
            this.lineDetailReport = new DetailReportBand();
            this.lineDetailBand = new DetailBand();
            this.lineItemsTable = new XRTable();
            this.lineItemsRow = new XRTableRow();
            this.lineItemCell1 = new XRTableCell();
            this.lineItemCell2 = new XRTableCell();
            this.lineItemCell3 = new XRTableCell();
            this.lineItemCell4 = new XRTableCell();
            this.headerSubBand = new SubBand();
            this.balanceRichText = new XRRichText();
            this.lineGroupHeader = new GroupHeaderBand();
            this.summaryTable = new XRTable();
            this.headerSubRow = new XRTableRow();
            this.headerSubCell = new XRTableCell();
            this.summaryRow = new XRTableRow();
            this.summaryCell1 = new XRTableCell();
            this.summaryCell2 = new XRTableCell();
            this.summaryCell3 = new XRTableCell();
            this.summaryCell4 = new XRTableCell();
            this.headerGroupFooter = new GroupFooterBand();
            this.headerFooterLabel = new XRLabel();
            this.reportDateParameter = new Parameter();
            this.reportUserParameter = new Parameter();
            this.statusCalculatedField = new CalculatedField();
            this.fromDateParameter = new Parameter();
            this.toDateParameter = new Parameter();
            this.providerParameter = new Parameter();
            this.facilityParameter = new Parameter();
            this.includeZeroBalanceParameter = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.termsContentRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barCodeTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.termsRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineItemsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.balanceRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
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
            this.titleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.titleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleLabel.ForeColor = System.Drawing.Color.SteelBlue;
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
            // subtitleLabel
            // 
            this.subtitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.subtitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.subtitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.subtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 60.04165F);
            this.subtitleLabel.Name = StringLookup.Get(6107);
            this.subtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subtitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.subtitleLabel.StylePriority.UseFont = false;
            this.subtitleLabel.StylePriority.UseForeColor = false;
            this.subtitleLabel.StylePriority.UseTextAlignment = false;
            this.subtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // startDateParameter
            // 
            this.startDateParameter.Description = StringLookup.Get(2347);
            this.startDateParameter.Name = StringLookup.Get(2347);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 10.00001F);
            this.logoPictureBox.Name = StringLookup.Get(6126);
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPictureBox.StylePriority.UseBorders = false;
            // 
            // footerLabel
            // 
            this.footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.footerLabel.Name = StringLookup.Get(6314);
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.Text = StringLookup.Get(19658);
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new XRControl[] {
            this.pageInfoFooter,
            this.pageNumberInfo,
            this.reportTitleLabel});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoFooter
            // 
            this.pageInfoFooter.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoFooter.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageInfoFooter.Name = StringLookup.Get(6405);
            this.pageInfoFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoFooter.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageInfoFooter.StylePriority.UseFont = false;
            this.pageInfoFooter.StylePriority.UseTextAlignment = false;
            this.pageInfoFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfoFooter.TextFormatString = StringLookup.Get(6428);
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageNumberInfo.Name = StringLookup.Get(6459);
            this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageNumberInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageNumberInfo.TextFormatString = StringLookup.Get(6482);
            // 
            // reportTitleLabel
            // 
            this.reportTitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.reportTitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
            this.reportTitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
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
            // statusParameter
            // 
            this.statusParameter.Description = StringLookup.Get(2380);
            this.statusParameter.Name = StringLookup.Get(2380);
            // 
            // endDateParameter
            // 
            this.endDateParameter.Description = StringLookup.Get(2373);
            this.endDateParameter.Name = StringLookup.Get(2373);
            // 
            // patientIdParameter
            // 
            this.patientIdParameter.Description = StringLookup.Get(2362);
            this.patientIdParameter.Name = StringLookup.Get(2362);
            // 
            // invoiceGroupHeader
            // 
            this.invoiceGroupHeader.Controls.AddRange(new XRControl[] {
            this.termsContentRichText,
            this.barCode,
            this.footerLabel,
            this.titleLabel,
            this.subtitleLabel,
            this.logoPictureBox,
            this.barCodeTable});
            this.invoiceGroupHeader.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.invoiceGroupHeader.HeightF = 152.0834F;
            this.invoiceGroupHeader.Name = StringLookup.Get(19675);
            this.invoiceGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.invoiceGroupHeader.RepeatEveryPage = true;
            // 
            // termsContentRichText
            // 
            this.termsContentRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.termsContentRichText.LocationFloat = new DevExpress.Utils.PointFloat(414.2915F, 120.7778F);
            this.termsContentRichText.Name = StringLookup.Get(11394);
            this.termsContentRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.termsContentRichText.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.termsContentRichText.StylePriority.UseBorderColor = false;
            this.termsContentRichText.StylePriority.UseFont = false;
            // 
            // barCode
            // 
            this.barCode.AutoModule = true;
            this.barCode.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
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
            // barCodeTable
            // 
            this.barCodeTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.barCodeTable.Name = StringLookup.Get(11692);
            this.barCodeTable.Rows.AddRange(new XRTableRow[] {
            this.barCodeRow,
            this.barCodeSecondRow,
            this.barCodeThirdRow});
            this.barCodeTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // barCodeRow
            // 
            this.barCodeRow.Cells.AddRange(new XRTableCell[] {
            this.barCodeCell1,
            this.barCodeCell2,
            this.barCodeCell3});
            this.barCodeRow.Name = StringLookup.Get(11855);
            this.barCodeRow.Weight = 0.5416666030883789D;
            // 
            // barCodeCell1
            // 
            this.barCodeCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.barCodeCell1.Name = StringLookup.Get(12451);
            this.barCodeCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeCell1.StylePriority.UseFont = false;
            this.barCodeCell1.StylePriority.UsePadding = false;
            this.barCodeCell1.StylePriority.UseTextAlignment = false;
            this.barCodeCell1.Text = StringLookup.Get(19766);
            this.barCodeCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.barCodeCell1.Weight = 1D;
            // 
            // barCodeCell2
            // 
            this.barCodeCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.barCodeCell2.Name = StringLookup.Get(12632);
            this.barCodeCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeCell2.StylePriority.UseFont = false;
            this.barCodeCell2.StylePriority.UsePadding = false;
            this.barCodeCell2.StylePriority.UseTextAlignment = false;
            this.barCodeCell2.Text = StringLookup.Get(19789);
            this.barCodeCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.barCodeCell2.Weight = 1D;
            // 
            // barCodeCell3
            // 
            this.barCodeCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.barCodeCell3.Name = StringLookup.Get(12129);
            this.barCodeCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeCell3.StylePriority.UseFont = false;
            this.barCodeCell3.StylePriority.UsePadding = false;
            this.barCodeCell3.StylePriority.UseTextAlignment = false;
            this.barCodeCell3.Text = StringLookup.Get(19812);
            this.barCodeCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.barCodeCell3.Weight = 1D;
            // 
            // barCodeSecondRow
            // 
            this.barCodeSecondRow.Cells.AddRange(new XRTableCell[] {
            this.barCodeSecondRowCell1,
            this.barCodeSecondRowCell2,
            this.barCodeSecondRowCell3});
            this.barCodeSecondRow.Name = StringLookup.Get(11709);
            this.barCodeSecondRow.Weight = 0.6805554580688475D;
            // 
            // barCodeSecondRowCell1
            // 
            this.barCodeSecondRowCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30027))});
            this.barCodeSecondRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.barCodeSecondRowCell1.Name = StringLookup.Get(12156);
            this.barCodeSecondRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeSecondRowCell1.StylePriority.UseFont = false;
            this.barCodeSecondRowCell1.StylePriority.UsePadding = false;
            this.barCodeSecondRowCell1.StylePriority.UseTextAlignment = false;
            this.barCodeSecondRowCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.barCodeSecondRowCell1.Weight = 1D;
            // 
            // barCodeSecondRowCell2
            // 
            this.barCodeSecondRowCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
            this.barCodeSecondRowCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.barCodeSecondRowCell2.Name = StringLookup.Get(12337);
            this.barCodeSecondRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeSecondRowCell2.StylePriority.UseFont = false;
            this.barCodeSecondRowCell2.StylePriority.UsePadding = false;
            this.barCodeSecondRowCell2.StylePriority.UseTextAlignment = false;
            this.barCodeSecondRowCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.barCodeSecondRowCell2.Weight = 1D;
            // 
            // barCodeSecondRowCell3
            // 
            this.barCodeSecondRowCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.barCodeSecondRowCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.barCodeSecondRowCell3.Name = StringLookup.Get(16586);
            this.barCodeSecondRowCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeSecondRowCell3.StylePriority.UseFont = false;
            this.barCodeSecondRowCell3.StylePriority.UsePadding = false;
            this.barCodeSecondRowCell3.StylePriority.UseTextAlignment = false;
            this.barCodeSecondRowCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.barCodeSecondRowCell3.Weight = 1D;
            this.barCodeSecondRowCell3.PrintOnPage += new PrintOnPageEventHandler(this.OnPrintOnPage);
            // 
            // barCodeThirdRow
            // 
            this.barCodeThirdRow.Cells.AddRange(new XRTableCell[] {
            this.barCodeThirdRowCell1});
            this.barCodeThirdRow.Name = StringLookup.Get(12659);
            this.barCodeThirdRow.Weight = 0.4305562591552736D;
            // 
            // barCodeThirdRowCell1
            // 
            this.barCodeThirdRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 5F);
            this.barCodeThirdRowCell1.Name = StringLookup.Get(17102);
            this.barCodeThirdRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barCodeThirdRowCell1.StylePriority.UseFont = false;
            this.barCodeThirdRowCell1.StylePriority.UsePadding = false;
            this.barCodeThirdRowCell1.StylePriority.UseTextAlignment = false;
            this.barCodeThirdRowCell1.Text = StringLookup.Get(19893);
            this.barCodeThirdRowCell1.Weight = 3D;
            // 
            // invoiceGroupLabel
            // 
            this.invoiceGroupLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(13816))});
            this.invoiceGroupLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.invoiceGroupLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25186F, 35.66666F);
            this.invoiceGroupLabel.Name = StringLookup.Get(7142);
            this.invoiceGroupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceGroupLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.invoiceGroupLabel.StylePriority.UseFont = false;
            // 
            // patientDetailReport
            // 
            this.patientDetailReport.Bands.AddRange(new Band[] {
            this.patientDetailBand,
            this.invoiceDetailReport,
            this.summaryGroupHeader,
            this.summaryGroupFooter,
            this.headerGroupHeader,
            this.detailGroupHeader,
            this.detailGroupFooter});
            this.patientDetailReport.DataMember = StringLookup.Get(21572);
            this.patientDetailReport.DataSource = this.invoiceDataSource;
            this.patientDetailReport.Level = 0;
            this.patientDetailReport.Name = StringLookup.Get(8227);
            // 
            // patientDetailBand
            // 
            this.patientDetailBand.HeightF = 0F;
            this.patientDetailBand.Name = StringLookup.Get(8252);
            // 
            // invoiceDetailReport
            // 
            this.invoiceDetailReport.Bands.AddRange(new Band[] {
            this.invoiceDetailBand});
            this.invoiceDetailReport.DataMember = StringLookup.Get(30069);
            this.invoiceDetailReport.DataSource = this.invoiceDataSource;
            this.invoiceDetailReport.Level = 0;
            this.invoiceDetailReport.Name = StringLookup.Get(8476);
            this.invoiceDetailReport.BeforePrint += new BeforePrintEventHandler(this.ResetPageCounter);
            // 
            // invoiceDetailBand
            // 
            this.invoiceDetailBand.Controls.AddRange(new XRControl[] {
            this.footerTable});
            this.invoiceDetailBand.HeightF = 26.00002F;
            this.invoiceDetailBand.Name = StringLookup.Get(8503);
            this.invoiceDetailBand.SortFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(30106), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new GroupField(StringLookup.Get(23696), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.invoiceDetailBand.BeforePrint += new BeforePrintEventHandler(this.IncrementPageCounter);
            // 
            // footerTable
            // 
            this.footerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.footerTable.Name = StringLookup.Get(19965);
            this.footerTable.Rows.AddRange(new XRTableRow[] {
            this.footerRow});
            this.footerTable.SizeF = new System.Drawing.SizeF(796.9997F, 26.00002F);
            // 
            // footerRow
            // 
            this.footerRow.BackColor = System.Drawing.Color.Transparent;
            this.footerRow.Cells.AddRange(new XRTableCell[] {
            this.footerCell,
            this.footerCell1,
            this.footerCell2,
            this.footerCell3,
            this.footerCell4,
            this.footerCell5});
            this.footerRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.footerRow.Name = StringLookup.Get(18566);
            this.footerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.footerRow.StylePriority.UseBackColor = false;
            this.footerRow.StylePriority.UseFont = false;
            this.footerRow.StylePriority.UsePadding = false;
            this.footerRow.StylePriority.UseTextAlignment = false;
            this.footerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerRow.Weight = 1.0400009155273438D;
            // 
            // footerCell
            // 
            this.footerCell.Controls.AddRange(new XRControl[] {
            this.footerNoteLabel,
            this.footerAmountLabel});
            this.footerCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.footerCell.Multiline = true;
            this.footerCell.Name = StringLookup.Get(19982);
            this.footerCell.StylePriority.UseFont = false;
            this.footerCell.Weight = 1D;
            this.footerCell.BeforePrint += new BeforePrintEventHandler(this.CancelRepeatedPage);
            // 
            // footerNoteLabel
            // 
            this.footerNoteLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30139))});
            this.footerNoteLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerNoteLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.footerNoteLabel.Name = StringLookup.Get(7338);
            this.footerNoteLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerNoteLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.footerNoteLabel.StylePriority.UseFont = false;
            // 
            // footerAmountLabel
            // 
            this.footerAmountLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30188))});
            this.footerAmountLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerAmountLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.footerAmountLabel.Name = StringLookup.Get(6778);
            this.footerAmountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerAmountLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.footerAmountLabel.StylePriority.UseFont = false;
            // 
            // footerCell1
            // 
            this.footerCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
            this.footerCell1.Name = StringLookup.Get(18225);
            this.footerCell1.StylePriority.UseTextAlignment = false;
            this.footerCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerCell1.Weight = 0.7402228369731332D;
            // 
            // footerCell2
            // 
            this.footerCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
            this.footerCell2.Name = StringLookup.Get(18512);
            this.footerCell2.Weight = 1.8234014412878374D;
            // 
            // footerCell3
            // 
            this.footerCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
            this.footerCell3.Name = StringLookup.Get(18431);
            this.footerCell3.StylePriority.UseTextAlignment = false;
            this.footerCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerCell3.Weight = 0.5715557303222443D;
            // 
            // footerCell4
            // 
            this.footerCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
            this.footerCell4.Name = StringLookup.Get(18485);
            this.footerCell4.StylePriority.UseTextAlignment = false;
            this.footerCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.footerCell4.TextFormatString = StringLookup.Get(20142);
            this.footerCell4.Weight = 0.7267501070604448D;
            // 
            // footerCell5
            // 
            this.footerCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
            this.footerCell5.Name = StringLookup.Get(18591);
            this.footerCell5.StylePriority.UseTextAlignment = false;
            this.footerCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.footerCell5.TextFormatString = StringLookup.Get(20142);
            this.footerCell5.Weight = 0.8782927213294732D;
            // 
            // invoiceDataSource
            // 
            this.invoiceDataSource.DataSource = typeof(InvoiceViewModel);
            this.invoiceDataSource.Name = StringLookup.Get(30227);
            // 
            // summaryGroupHeader
            // 
            this.summaryGroupHeader.Controls.AddRange(new XRControl[] {
            this.dueDateLabel,
            this.signatureLabel,
            this.invoiceGroupLabel,
            this.addressTable});
            this.summaryGroupHeader.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(30262), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.summaryGroupHeader.HeightF = 161.8055F;
            this.summaryGroupHeader.Level = 2;
            this.summaryGroupHeader.Name = StringLookup.Get(20191);
            this.summaryGroupHeader.SubBands.AddRange(new SubBand[] {
            this.richTextSubBand,
            this.notesSubBand,
            this.termsSubBand,
            this.signatureSubBand});
            // 
            // dueDateLabel
            // 
            this.dueDateLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31315))});
            this.dueDateLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.dueDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25186F, 58.66668F);
            this.dueDateLabel.Name = StringLookup.Get(7262);
            this.dueDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.dueDateLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.dueDateLabel.StylePriority.UseFont = false;
            this.dueDateLabel.StylePriority.UseTextAlignment = false;
            this.dueDateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // signatureLabel
            // 
            this.signatureLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20506))});
            this.signatureLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.signatureLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25186F, 81.66666F);
            this.signatureLabel.Name = StringLookup.Get(6710);
            this.signatureLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.signatureLabel.SizeF = new System.Drawing.SizeF(316.3195F, 70.13884F);
            this.signatureLabel.StylePriority.UseFont = false;
            // 
            // addressTable
            // 
            this.addressTable.BorderColor = System.Drawing.Color.Silver;
            this.addressTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressTable.BorderWidth = 0.5F;
            this.addressTable.LocationFloat = new DevExpress.Utils.PointFloat(431.5084F, 0F);
            this.addressTable.Name = StringLookup.Get(7650);
            this.addressTable.Rows.AddRange(new XRTableRow[] {
            this.addressRow1,
            this.addressRow2,
            this.totalsSecondRow,
            this.totalsThirdRow,
            this.totalsFourthRow});
            this.addressTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.addressTable.StylePriority.UseBorderColor = false;
            this.addressTable.StylePriority.UseBorders = false;
            this.addressTable.StylePriority.UseBorderWidth = false;
            // 
            // addressRow1
            // 
            this.addressRow1.Cells.AddRange(new XRTableCell[] {
            this.addressRow1Cell1});
            this.addressRow1.Name = StringLookup.Get(7667);
            this.addressRow1.Weight = 0.6575344218122801D;
            // 
            // addressRow1Cell1
            // 
            this.addressRow1Cell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.addressRow1Cell1.Name = StringLookup.Get(7690);
            this.addressRow1Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.addressRow1Cell1.StylePriority.UseFont = false;
            this.addressRow1Cell1.StylePriority.UsePadding = false;
            this.addressRow1Cell1.StylePriority.UseTextAlignment = false;
            this.addressRow1Cell1.Text = StringLookup.Get(20539);
            this.addressRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.addressRow1Cell1.Weight = 2D;
            // 
            // addressRow2
            // 
            this.addressRow2.Cells.AddRange(new XRTableCell[] {
            this.addressRow2Cell1});
            this.addressRow2.Name = StringLookup.Get(12364);
            this.addressRow2.Weight = 1.4273971266929495D;
            // 
            // addressRow2Cell1
            // 
            this.addressRow2Cell1.Controls.AddRange(new XRControl[] {
            this.totalsTable});
            this.addressRow2Cell1.Name = StringLookup.Get(7762);
            this.addressRow2Cell1.Weight = 2D;
            // 
            // totalsTable
            // 
            this.totalsTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.totalsTable.Name = StringLookup.Get(17839);
            this.totalsTable.Rows.AddRange(new XRTableRow[] {
            this.totalsRow});
            this.totalsTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // totalsRow
            // 
            this.totalsRow.BorderColor = System.Drawing.Color.Transparent;
            this.totalsRow.Cells.AddRange(new XRTableCell[] {
            this.totalsCell1,
            this.totalsCell2,
            this.totalsCell3,
            this.totalsCell4});
            this.totalsRow.Name = StringLookup.Get(18200);
            this.totalsRow.StylePriority.UseBorderColor = false;
            this.totalsRow.Weight = 1.546666023763119D;
            // 
            // totalsCell1
            // 
            this.totalsCell1.Controls.AddRange(new XRControl[] {
            this.secondaryPictureBox,
            this.detailShape1});
            this.totalsCell1.Name = StringLookup.Get(7724);
            this.totalsCell1.Weight = 1D;
            // 
            // secondaryPictureBox
            // 
            this.secondaryPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.secondaryPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.secondaryPictureBox.Name = StringLookup.Get(20678);
            this.secondaryPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.secondaryPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // detailShape1
            // 
            this.detailShape1.BorderWidth = 1F;
            this.detailShape1.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.detailShape1.Name = StringLookup.Get(17337);
            this.detailShape1.Shape = shapeRectangle1;
            this.detailShape1.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.detailShape1.StylePriority.UseBorderWidth = false;
            // 
            // totalsCell2
            // 
            this.totalsCell2.Controls.AddRange(new XRControl[] {
            this.paymentPictureBox1,
            this.signatureShape});
            this.totalsCell2.Name = StringLookup.Get(7796);
            this.totalsCell2.Weight = 1D;
            // 
            // paymentPictureBox1
            // 
            this.paymentPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20705)));
            this.paymentPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 5.333324F);
            this.paymentPictureBox1.Name = StringLookup.Get(20756);
            this.paymentPictureBox1.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.paymentPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // signatureShape
            // 
            this.signatureShape.BorderWidth = 1F;
            this.signatureShape.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.signatureShape.Name = StringLookup.Get(16876);
            this.signatureShape.Shape = shapeRectangle2;
            this.signatureShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.signatureShape.StylePriority.UseBorderWidth = false;
            // 
            // totalsCell3
            // 
            this.totalsCell3.Controls.AddRange(new XRControl[] {
            this.paymentPictureBox2,
            this.detailShape2});
            this.totalsCell3.Name = StringLookup.Get(17487);
            this.totalsCell3.Weight = 1D;
            // 
            // paymentPictureBox2
            // 
            this.paymentPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20783)));
            this.paymentPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(10.44067F, 5.333324F);
            this.paymentPictureBox2.Name = StringLookup.Get(20834);
            this.paymentPictureBox2.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.paymentPictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // detailShape2
            // 
            this.detailShape2.BorderWidth = 1F;
            this.detailShape2.LocationFloat = new DevExpress.Utils.PointFloat(63.65155F, 11.99999F);
            this.detailShape2.Name = StringLookup.Get(16848);
            this.detailShape2.Shape = shapeRectangle3;
            this.detailShape2.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.detailShape2.StylePriority.UseBorderWidth = false;
            // 
            // totalsCell4
            // 
            this.totalsCell4.Controls.AddRange(new XRControl[] {
            this.paymentPictureBox3,
            this.detailShape3});
            this.totalsCell4.Name = StringLookup.Get(17545);
            this.totalsCell4.Weight = 0.9852605256781558D;
            // 
            // paymentPictureBox3
            // 
            this.paymentPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20861)));
            this.paymentPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 5.333324F);
            this.paymentPictureBox3.Name = StringLookup.Get(20912);
            this.paymentPictureBox3.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.paymentPictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // detailShape3
            // 
            this.detailShape3.BorderWidth = 1F;
            this.detailShape3.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.detailShape3.Name = StringLookup.Get(16831);
            this.detailShape3.Shape = shapeRectangle4;
            this.detailShape3.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.detailShape3.StylePriority.UseBorderWidth = false;
            // 
            // totalsSecondRow
            // 
            this.totalsSecondRow.Cells.AddRange(new XRTableCell[] {
            this.totalsSecondRowCell1,
            this.totalsSecondRowCell2});
            this.totalsSecondRow.Name = StringLookup.Get(12069);
            this.totalsSecondRow.Weight = 0.9493143069913844D;
            // 
            // totalsSecondRowCell1
            // 
            this.totalsSecondRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.totalsSecondRowCell1.Name = StringLookup.Get(17129);
            this.totalsSecondRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsSecondRowCell1.StylePriority.UseFont = false;
            this.totalsSecondRowCell1.StylePriority.UsePadding = false;
            this.totalsSecondRowCell1.Text = StringLookup.Get(20939);
            this.totalsSecondRowCell1.Weight = 1D;
            // 
            // totalsSecondRowCell2
            // 
            this.totalsSecondRowCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.totalsSecondRowCell2.Name = StringLookup.Get(17209);
            this.totalsSecondRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsSecondRowCell2.StylePriority.UseFont = false;
            this.totalsSecondRowCell2.StylePriority.UsePadding = false;
            this.totalsSecondRowCell2.Text = StringLookup.Get(20962);
            this.totalsSecondRowCell2.Weight = 1D;
            // 
            // totalsThirdRow
            // 
            this.totalsThirdRow.Cells.AddRange(new XRTableCell[] {
            this.totalsThirdRowCell1,
            this.totalsThirdRowCell2});
            this.totalsThirdRow.Name = StringLookup.Get(20991);
            this.totalsThirdRow.Weight = 0.9771696386933757D;
            // 
            // totalsThirdRowCell1
            // 
            this.totalsThirdRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.totalsThirdRowCell1.Name = StringLookup.Get(17354);
            this.totalsThirdRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsThirdRowCell1.StylePriority.UseFont = false;
            this.totalsThirdRowCell1.StylePriority.UsePadding = false;
            this.totalsThirdRowCell1.Text = StringLookup.Get(21016);
            this.totalsThirdRowCell1.Weight = 1D;
            // 
            // totalsThirdRowCell2
            // 
            this.totalsThirdRowCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.totalsThirdRowCell2.Name = StringLookup.Get(17381);
            this.totalsThirdRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsThirdRowCell2.StylePriority.UseFont = false;
            this.totalsThirdRowCell2.StylePriority.UsePadding = false;
            this.totalsThirdRowCell2.Text = StringLookup.Get(21035);
            this.totalsThirdRowCell2.Weight = 1D;
            // 
            // totalsFourthRow
            // 
            this.totalsFourthRow.Cells.AddRange(new XRTableCell[] {
            this.totalsFourthRowCell1,
            this.totalsFourthRowCell2});
            this.totalsFourthRow.Name = StringLookup.Get(21054);
            this.totalsFourthRow.Weight = 0.9885845058100102D;
            // 
            // totalsFourthRowCell1
            // 
            this.totalsFourthRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalsFourthRowCell1.Name = StringLookup.Get(17408);
            this.totalsFourthRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.totalsFourthRowCell1.StylePriority.UseFont = false;
            this.totalsFourthRowCell1.StylePriority.UsePadding = false;
            this.totalsFourthRowCell1.StylePriority.UseTextAlignment = false;
            this.totalsFourthRowCell1.Text = StringLookup.Get(21079);
            this.totalsFourthRowCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.totalsFourthRowCell1.Weight = 1D;
            // 
            // totalsFourthRowCell2
            // 
            this.totalsFourthRowCell2.Name = StringLookup.Get(17435);
            this.totalsFourthRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalsFourthRowCell2.StylePriority.UsePadding = false;
            this.totalsFourthRowCell2.Weight = 1D;
            // 
            // richTextSubBand
            // 
            this.richTextSubBand.Controls.AddRange(new XRControl[] {
            this.noteRichText});
            this.richTextSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(31364))});
            this.richTextSubBand.HeightF = 360.4167F;
            this.richTextSubBand.Name = StringLookup.Get(31427);
            this.richTextSubBand.Visible = false;
            // 
            // noteRichText
            // 
            this.noteRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.noteRichText.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 0F);
            this.noteRichText.Name = StringLookup.Get(11948);
            this.noteRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.noteRichText.SizeF = new System.Drawing.SizeF(770.9916F, 350.4167F);
            // 
            // notesSubBand
            // 
            this.notesSubBand.Controls.AddRange(new XRControl[] {
            this.notesRichText});
            this.notesSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(31458))});
            this.notesSubBand.HeightF = 378.125F;
            this.notesSubBand.Name = StringLookup.Get(31521);
            this.notesSubBand.Visible = false;
            // 
            // notesRichText
            // 
            this.notesRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.notesRichText.LocationFloat = new DevExpress.Utils.PointFloat(13.00422F, 0F);
            this.notesRichText.Name = StringLookup.Get(11304);
            this.notesRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
            this.notesRichText.SizeF = new System.Drawing.SizeF(770.9916F, 378.125F);
            // 
            // termsSubBand
            // 
            this.termsSubBand.Controls.AddRange(new XRControl[] {
            this.termsRichText});
            this.termsSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(31552))});
            this.termsSubBand.HeightF = 385.4167F;
            this.termsSubBand.Name = StringLookup.Get(31615);
            this.termsSubBand.Visible = false;
            // 
            // termsRichText
            // 
            this.termsRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.termsRichText.LocationFloat = new DevExpress.Utils.PointFloat(13.00418F, 0F);
            this.termsRichText.Name = StringLookup.Get(10671);
            this.termsRichText.SerializableRtfString = resources.GetString(StringLookup.Get(10694));
            this.termsRichText.SizeF = new System.Drawing.SizeF(770.9916F, 378.125F);
            // 
            // signatureSubBand
            // 
            this.signatureSubBand.Controls.AddRange(new XRControl[] {
            this.remittanceLabel,
            this.termsLabel});
            this.signatureSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22371))});
            this.signatureSubBand.HeightF = 32.3611F;
            this.signatureSubBand.Name = StringLookup.Get(15148);
            // 
            // remittanceLabel
            // 
            this.remittanceLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(22514))});
            this.remittanceLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.remittanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 16.66666F);
            this.remittanceLabel.Name = StringLookup.Get(6822);
            this.remittanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.remittanceLabel.SizeF = new System.Drawing.SizeF(796.9998F, 15.69444F);
            this.remittanceLabel.StylePriority.UseFont = false;
            this.remittanceLabel.Text = StringLookup.Get(6822);
            // 
            // termsLabel
            // 
            this.termsLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.termsLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.termsLabel.Name = StringLookup.Get(6922);
            this.termsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.termsLabel.SizeF = new System.Drawing.SizeF(99.99998F, 16.66667F);
            this.termsLabel.StylePriority.UseFont = false;
            this.termsLabel.Text = StringLookup.Get(22497);
            // 
            // summaryGroupFooter
            // 
            this.summaryGroupFooter.Controls.AddRange(new XRControl[] {
            this.amountDueLabel,
            this.summaryLabel});
            this.summaryGroupFooter.HeightF = 23.00001F;
            this.summaryGroupFooter.Name = StringLookup.Get(20230);
            // 
            // amountDueLabel
            // 
            this.amountDueLabel.AutoWidth = true;
            this.amountDueLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.amountDueLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.amountDueLabel.Name = StringLookup.Get(7614);
            this.amountDueLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.amountDueLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.amountDueLabel.StylePriority.UseFont = false;
            this.amountDueLabel.StylePriority.UseTextAlignment = false;
            this.amountDueLabel.Text = StringLookup.Get(20265);
            this.amountDueLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // summaryLabel
            // 
            this.summaryLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.summaryLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.summaryLabel.Name = StringLookup.Get(6654);
            this.summaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.summaryLabel.StylePriority.UseFont = false;
            this.summaryLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryLabel.Summary = xrSummary1;
            this.summaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // headerGroupHeader
            // 
            this.headerGroupHeader.Controls.AddRange(new XRControl[] {
            this.headerTable});
            this.headerGroupHeader.HeightF = 38.3796F;
            this.headerGroupHeader.Level = 1;
            this.headerGroupHeader.Name = StringLookup.Get(29929);
            this.headerGroupHeader.RepeatEveryPage = true;
            // 
            // headerTable
            // 
            this.headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.headerTable.Name = StringLookup.Get(17984);
            this.headerTable.Rows.AddRange(new XRTableRow[] {
            this.headerRow});
            this.headerTable.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
            // 
            // headerRow
            // 
            this.headerRow.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerRow.Cells.AddRange(new XRTableCell[] {
            this.headerCell1,
            this.headerCell2,
            this.headerCell3,
            this.headerCell4,
            this.headerCell5,
            this.headerCell6});
            this.headerRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerRow.Name = StringLookup.Get(18406);
            this.headerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.headerRow.StylePriority.UseBackColor = false;
            this.headerRow.StylePriority.UseFont = false;
            this.headerRow.StylePriority.UsePadding = false;
            this.headerRow.StylePriority.UseTextAlignment = false;
            this.headerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerRow.Weight = 1.5351841735839842D;
            // 
            // headerCell1
            // 
            this.headerCell1.Multiline = true;
            this.headerCell1.Name = StringLookup.Get(17609);
            this.headerCell1.Text = StringLookup.Get(22590);
            this.headerCell1.Weight = 1D;
            // 
            // headerCell2
            // 
            this.headerCell2.Name = StringLookup.Get(17702);
            this.headerCell2.StylePriority.UseTextAlignment = false;
            this.headerCell2.Text = StringLookup.Get(22635);
            this.headerCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.headerCell2.Weight = 0.7402228369731332D;
            // 
            // headerCell3
            // 
            this.headerCell3.Name = StringLookup.Get(17729);
            this.headerCell3.Text = StringLookup.Get(22652);
            this.headerCell3.Weight = 1.8234014412878374D;
            // 
            // headerCell4
            // 
            this.headerCell4.Name = StringLookup.Get(18001);
            this.headerCell4.StylePriority.UseTextAlignment = false;
            this.headerCell4.Text = StringLookup.Get(22675);
            this.headerCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.headerCell4.Weight = 0.5715557303222443D;
            // 
            // headerCell5
            // 
            this.headerCell5.Name = StringLookup.Get(22686);
            this.headerCell5.StylePriority.UseTextAlignment = false;
            this.headerCell5.Text = StringLookup.Get(22713);
            this.headerCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCell5.Weight = 0.7267501070604448D;
            // 
            // headerCell6
            // 
            this.headerCell6.Name = StringLookup.Get(22734);
            this.headerCell6.StylePriority.UseTextAlignment = false;
            this.headerCell6.Text = StringLookup.Get(15317);
            this.headerCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCell6.Weight = 0.8782927213294732D;
            // 
            // detailGroupHeader
            // 
            this.detailGroupHeader.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(7296), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.detailGroupHeader.HeightF = 0F;
            this.detailGroupHeader.Name = StringLookup.Get(20360);
            // 
            // detailGroupFooter
            // 
            this.detailGroupFooter.Controls.AddRange(new XRControl[] {
            this.balanceLabel,
            this.detailGroupLabel});
            this.detailGroupFooter.HeightF = 25F;
            this.detailGroupFooter.Level = 1;
            this.detailGroupFooter.Name = StringLookup.Get(20395);
            // 
            // balanceLabel
            // 
            this.balanceLabel.AutoWidth = true;
            this.balanceLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.balanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.balanceLabel.Name = StringLookup.Get(7414);
            this.balanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.balanceLabel.StylePriority.UseFont = false;
            this.balanceLabel.StylePriority.UseTextAlignment = false;
            this.balanceLabel.Text = StringLookup.Get(30379);
            this.balanceLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // detailGroupLabel
            // 
            this.detailGroupLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.detailGroupLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailGroupLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.detailGroupLabel.Name = StringLookup.Get(20487);
            this.detailGroupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.detailGroupLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.detailGroupLabel.StylePriority.UseFont = false;
            this.detailGroupLabel.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.detailGroupLabel.Summary = xrSummary2;
            this.detailGroupLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailGroupLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // lineDetailReport
            // 
            this.lineDetailReport.Bands.AddRange(new Band[] {
            this.lineDetailBand,
            this.lineGroupHeader});
            this.lineDetailReport.DataMember = StringLookup.Get(14412);
            this.lineDetailReport.DataSource = this.invoiceDataSource;
            this.lineDetailReport.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
            this.lineDetailReport.Level = 1;
            this.lineDetailReport.Name = StringLookup.Get(9522);
            // 
            // lineDetailBand
            // 
            this.lineDetailBand.Controls.AddRange(new XRControl[] {
            this.lineItemsTable});
            this.lineDetailBand.HeightF = 25F;
            this.lineDetailBand.Name = StringLookup.Get(21209);
            this.lineDetailBand.SubBands.AddRange(new SubBand[] {
            this.headerSubBand});
            // 
            // lineItemsTable
            // 
            this.lineItemsTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineItemsTable.Name = StringLookup.Get(11484);
            this.lineItemsTable.Rows.AddRange(new XRTableRow[] {
            this.lineItemsRow});
            this.lineItemsTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // lineItemsRow
            // 
            this.lineItemsRow.Cells.AddRange(new XRTableCell[] {
            this.lineItemCell1,
            this.lineItemCell2,
            this.lineItemCell3,
            this.lineItemCell4});
            this.lineItemsRow.Name = StringLookup.Get(11160);
            this.lineItemsRow.Weight = 11.5D;
            // 
            // lineItemCell1
            // 
            this.lineItemCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
            this.lineItemCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.lineItemCell1.Name = StringLookup.Get(8144);
            this.lineItemCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineItemCell1.StylePriority.UseFont = false;
            this.lineItemCell1.StylePriority.UsePadding = false;
            this.lineItemCell1.StylePriority.UseTextAlignment = false;
            this.lineItemCell1.Text = StringLookup.Get(8144);
            this.lineItemCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lineItemCell1.Weight = 0.2518891687657431D;
            // 
            // lineItemCell2
            // 
            this.lineItemCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
            this.lineItemCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.lineItemCell2.Name = StringLookup.Get(11732);
            this.lineItemCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineItemCell2.StylePriority.UseFont = false;
            this.lineItemCell2.StylePriority.UsePadding = false;
            this.lineItemCell2.StylePriority.UseTextAlignment = false;
            this.lineItemCell2.Text = StringLookup.Get(11732);
            this.lineItemCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lineItemCell2.Weight = 0.2518891687657431D;
            // 
            // lineItemCell3
            // 
            this.lineItemCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.lineItemCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.lineItemCell3.Name = StringLookup.Get(11759);
            this.lineItemCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineItemCell3.StylePriority.UseFont = false;
            this.lineItemCell3.StylePriority.UsePadding = false;
            this.lineItemCell3.StylePriority.UseTextAlignment = false;
            this.lineItemCell3.Text = StringLookup.Get(11759);
            this.lineItemCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lineItemCell3.Weight = 0.2518891687657431D;
            // 
            // lineItemCell4
            // 
            this.lineItemCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
            this.lineItemCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.lineItemCell4.Name = StringLookup.Get(11786);
            this.lineItemCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineItemCell4.StylePriority.UseFont = false;
            this.lineItemCell4.StylePriority.UsePadding = false;
            this.lineItemCell4.StylePriority.UseTextAlignment = false;
            this.lineItemCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lineItemCell4.TextFormatString = StringLookup.Get(20142);
            this.lineItemCell4.Weight = 0.2518891687657431D;
            // 
            // headerSubBand
            // 
            this.headerSubBand.Controls.AddRange(new XRControl[] {
            this.balanceRichText});
            this.headerSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.headerSubBand.HeightF = 23F;
            this.headerSubBand.Name = StringLookup.Get(21244);
            // 
            // balanceRichText
            // 
            this.balanceRichText.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
            this.balanceRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.balanceRichText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.balanceRichText.Name = StringLookup.Get(10273);
            this.balanceRichText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceRichText.SerializableRtfString = resources.GetString(StringLookup.Get(10296));
            this.balanceRichText.SizeF = new System.Drawing.SizeF(796.9996F, 23F);
            // 
            // lineGroupHeader
            // 
            this.lineGroupHeader.Controls.AddRange(new XRControl[] {
            this.summaryTable});
            this.lineGroupHeader.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(21283), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.lineGroupHeader.HeightF = 50F;
            this.lineGroupHeader.Name = StringLookup.Get(21302);
            this.lineGroupHeader.RepeatEveryPage = true;
            // 
            // summaryTable
            // 
            this.summaryTable.BackColor = System.Drawing.Color.Gainsboro;
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.summaryTable.Name = StringLookup.Get(11838);
            this.summaryTable.Rows.AddRange(new XRTableRow[] {
            this.headerSubRow,
            this.summaryRow});
            this.summaryTable.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.summaryTable.StylePriority.UseBackColor = false;
            // 
            // headerSubRow
            // 
            this.headerSubRow.Cells.AddRange(new XRTableCell[] {
            this.headerSubCell});
            this.headerSubRow.Name = StringLookup.Get(7891);
            this.headerSubRow.Weight = 11.5D;
            // 
            // headerSubCell
            // 
            this.headerSubCell.BackColor = System.Drawing.Color.Transparent;
            this.headerSubCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerSubCell.Name = StringLookup.Get(7830);
            this.headerSubCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerSubCell.StylePriority.UseBackColor = false;
            this.headerSubCell.StylePriority.UseFont = false;
            this.headerSubCell.StylePriority.UsePadding = false;
            this.headerSubCell.StylePriority.UseTextAlignment = false;
            this.headerSubCell.Text = StringLookup.Get(21329);
            this.headerSubCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerSubCell.Weight = 1.0075566750629723D;
            // 
            // summaryRow
            // 
            this.summaryRow.Cells.AddRange(new XRTableCell[] {
            this.summaryCell1,
            this.summaryCell2,
            this.summaryCell3,
            this.summaryCell4});
            this.summaryRow.Name = StringLookup.Get(11501);
            this.summaryRow.Weight = 11.5D;
            // 
            // summaryCell1
            // 
            this.summaryCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell1.Name = StringLookup.Get(12719);
            this.summaryCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell1.StylePriority.UseFont = false;
            this.summaryCell1.StylePriority.UsePadding = false;
            this.summaryCell1.StylePriority.UseTextAlignment = false;
            this.summaryCell1.Text = StringLookup.Get(15246);
            this.summaryCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell1.Weight = 0.2518891687657431D;
            // 
            // summaryCell2
            // 
            this.summaryCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell2.Name = StringLookup.Get(12746);
            this.summaryCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell2.StylePriority.UseFont = false;
            this.summaryCell2.StylePriority.UsePadding = false;
            this.summaryCell2.StylePriority.UseTextAlignment = false;
            this.summaryCell2.Text = StringLookup.Get(21366);
            this.summaryCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell2.Weight = 0.2518891687657431D;
            // 
            // summaryCell3
            // 
            this.summaryCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell3.Name = StringLookup.Get(12927);
            this.summaryCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell3.StylePriority.UseFont = false;
            this.summaryCell3.StylePriority.UsePadding = false;
            this.summaryCell3.StylePriority.UseTextAlignment = false;
            this.summaryCell3.Text = StringLookup.Get(21375);
            this.summaryCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell3.Weight = 0.2518891687657431D;
            // 
            // summaryCell4
            // 
            this.summaryCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell4.Name = StringLookup.Get(12424);
            this.summaryCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryCell4.StylePriority.UseFont = false;
            this.summaryCell4.StylePriority.UsePadding = false;
            this.summaryCell4.StylePriority.UseTextAlignment = false;
            this.summaryCell4.Text = StringLookup.Get(15317);
            this.summaryCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryCell4.Weight = 0.2518891687657431D;
            // 
            // headerGroupFooter
            // 
            this.headerGroupFooter.Controls.AddRange(new XRControl[] {
            this.headerFooterLabel});
            this.headerGroupFooter.HeightF = 28.125F;
            this.headerGroupFooter.Name = StringLookup.Get(21404);
            // 
            // headerFooterLabel
            // 
            this.headerFooterLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.headerFooterLabel.Name = StringLookup.Get(7016);
            this.headerFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerFooterLabel.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
            this.headerFooterLabel.StylePriority.UseFont = false;
            this.headerFooterLabel.StylePriority.UseTextAlignment = false;
            this.headerFooterLabel.Text = StringLookup.Get(21447);
            this.headerFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // reportDateParameter
            // 
            this.reportDateParameter.Name = StringLookup.Get(21492);
            this.reportDateParameter.Type = typeof(bool);
            this.reportDateParameter.ValueInfo = StringLookup.Get(10051);
            // 
            // reportUserParameter
            // 
            this.reportUserParameter.Name = StringLookup.Get(21539);
            // 
            // statusCalculatedField
            // 
            this.statusCalculatedField.DataMember = StringLookup.Get(21572);
            this.statusCalculatedField.Expression = StringLookup.Get(21585);
            this.statusCalculatedField.Name = StringLookup.Get(21789);
            // 
            // fromDateParameter
            // 
            this.fromDateParameter.Description = StringLookup.Get(2562);
            this.fromDateParameter.Name = StringLookup.Get(2562);
            // 
            // toDateParameter
            // 
            this.toDateParameter.Description = StringLookup.Get(21818);
            this.toDateParameter.Name = StringLookup.Get(21818);
            // 
            // providerParameter
            // 
            this.providerParameter.Description = StringLookup.Get(21843);
            this.providerParameter.Name = StringLookup.Get(21843);
            // 
            // facilityParameter
            // 
            this.facilityParameter.Description = StringLookup.Get(21864);
            this.facilityParameter.Name = StringLookup.Get(21864);
            // 
            // includeZeroBalanceParameter
            // 
            this.includeZeroBalanceParameter.Description = StringLookup.Get(2387);
            this.includeZeroBalanceParameter.Name = StringLookup.Get(2387);
            this.includeZeroBalanceParameter.ValueInfo = StringLookup.Get(2899);
            this.includeZeroBalanceParameter.Visible = false;
            // 
            // InvoicePatientPending
            // 
            this.Bands.AddRange(new Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.invoiceGroupHeader,
            this.patientDetailReport,
            this.lineDetailReport,
            this.headerGroupFooter});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.statusCalculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.invoiceDataSource});
            this.DataSource = this.invoiceDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new Parameter[] {
            this.startDateParameter,
            this.endDateParameter,
            this.patientIdParameter,
            this.statusParameter,
            this.reportDateParameter,
            this.reportUserParameter,
            this.fromDateParameter,
            this.toDateParameter,
            this.providerParameter,
            this.facilityParameter,
            this.includeZeroBalanceParameter});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(14244);
            this.BeforePrint += new BeforePrintEventHandler(this.OnBeforeDetailPrint);
            this.AfterPrint += new System.EventHandler(this.OnDataBeforeBind);
            ((System.ComponentModel.ISupportInitialize)(this.termsContentRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barCodeTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.termsRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineItemsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.balanceRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
