/*
 * Lays out a collection-letter report that groups rows by customer, month and invoice, fills two
 * nested detail reports from one object data source, and hooks print-event handlers onto bands and
 * labels.
 */
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;

#region Using Directives
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.Shape.Native;
using DevExpress.XtraPrinting.BarCode;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
#endregion

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
	[ReportArea(ReportArea.Billing, true, "Purchase Module")]
	public partial class CollectionLetters : XtraReport, ILogoSettable
	{
		/// <summary>
		/// Tables, rich texts, the data source and the report itself sit between BeginInit and
		/// EndInit, so the properties set here take effect together once EndInit runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CollectionLetters));
			Code128Generator code128Generator = new Code128Generator();
			XRSummary agingFooterSummary = new XRSummary();
			XRSummary invoiceTotalSummary = new XRSummary();
			ShapeRectangle topRuleRectangle = new ShapeRectangle();
			ShapeRectangle dividerRectangle = new ShapeRectangle();
			ShapeRectangle middleRuleRectangle = new ShapeRectangle();
			ShapeRectangle bottomRuleRectangle = new ShapeRectangle();
			this.lineItemsBand = new DetailBand();
			this.topMargin = new TopMarginBand();
			this.titleLabel = new XRLabel();
			this.addressLabel = new XRLabel();
			this.customerIdParameter = new Parameter();
			this.logoPicture = new XRPictureBox();
			this.footerLabel = new XRLabel();
			this.bottomMargin = new BottomMarginBand();
			this.pageNumberInfo = new XRPageInfo();
			this.pageCountInfo = new XRPageInfo();
			this.reportTitleLabel = new XRLabel();
			this.agingFilterParameter = new Parameter();
			this.fromDateParameter = new Parameter();
			this.toDateParameter = new Parameter();
			this.customerHeaderBand = new GroupHeaderBand();
			this.introRichText = new XRRichText();
			this.accountBarCode = new XRBarCode();
			this.accountTable = new XRTable();
			this.accountRow = new XRTableRow();
			this.accountCellNumber = new XRTableCell();
			this.accountCellDate = new XRTableCell();
			this.accountCellAmount = new XRTableCell();
			this.detailRow = new XRTableRow();
			this.detailCellInvoice = new XRTableCell();
			this.detailCellDue = new XRTableCell();
			this.detailCellAmount = new XRTableCell();
			this.summaryRow = new XRTableRow();
			this.summaryCell = new XRTableCell();
			this.groupLabel = new XRLabel();
			this.nestedDetailReport = new DetailReportBand();
			this.nestedDetailBand = new DetailBand();
			this.chargesTable = new XRTable();
			this.chargesRow = new XRTableRow();
			this.chargesCellDescription = new XRTableCell();
			this.chargesNoteLabel = new XRLabel();
			this.chargesAmountLabel = new XRLabel();
			this.chargesCellDate = new XRTableCell();
			this.chargesCellReference = new XRTableCell();
			this.chargesCellQuantity = new XRTableCell();
			this.chargesCellRate = new XRTableCell();
			this.chargesCellTotal = new XRTableCell();
			this.accountHeaderBand = new GroupHeaderBand();
			this.agingFooterBand = new GroupFooterBand();
			this.agingFooterLabel = new XRLabel();
			this.agingFooterTotal = new XRLabel();
			this.letterHeaderBand = new GroupHeaderBand();
			this.invoiceFooterBand = new GroupFooterBand();
			this.signatureLabel = new XRLabel();
			this.invoiceTotalLabel = new XRLabel();
			this.customerDataSource = new ObjectDataSource(this.components);
			this.disclaimerLabel = new XRLabel();
			this.summaryTable = new XRTable();
			this.summaryRowOne = new XRTableRow();
			this.summaryCellTotal = new XRTableCell();
			this.totalRow = new XRTableRow();
			this.totalCell = new XRTableCell();
			this.paymentTable = new XRTable();
			this.paymentRow = new XRTableRow();
			this.paymentCellDate = new XRTableCell();
			this.signaturePicture = new XRPictureBox();
			this.topRuleShape = new XRShape();
			this.paymentCellReference = new XRTableCell();
			this.sealPicture = new XRPictureBox();
			this.dividerShape = new XRShape();
			this.paymentCellMethod = new XRTableCell();
			this.letterheadPicture = new XRPictureBox();
			this.middleRuleShape = new XRShape();
			this.paymentCellAmount = new XRTableCell();
			this.footerPicture = new XRPictureBox();
			this.bottomRuleShape = new XRShape();
			this.noteRow = new XRTableRow();
			this.noteCellLabel = new XRTableCell();
			this.noteCellText = new XRTableCell();
			this.contactRow = new XRTableRow();
			this.contactCellLabel = new XRTableCell();
			this.contactCellValue = new XRTableCell();
			this.footnoteRow = new XRTableRow();
			this.footnoteCellLabel = new XRTableCell();
			this.footnoteCellValue = new XRTableCell();
			this.secondDetailReport = new DetailReportBand();
			this.secondDetailBand = new DetailBand();
			this.balanceTable = new XRTable();
			this.balanceRow = new XRTableRow();
			this.balanceCellDate = new XRTableCell();
			this.balanceCellNumber = new XRTableCell();
			this.balanceCellAmount = new XRTableCell();
			this.balanceCellStatus = new XRTableCell();
			this.remarksSubBand = new SubBand();
			this.closingRichText = new XRRichText();
			this.invoiceHeaderBand = new GroupHeaderBand();
			this.headerTable = new XRTable();
			this.remarksRow = new XRTableRow();
			this.remarksCell = new XRTableCell();
			this.headerRow = new XRTableRow();
			this.headerCellName = new XRTableCell();
			this.headerCellAddress = new XRTableCell();
			this.headerCellCity = new XRTableCell();
			this.headerCellAmount = new XRTableCell();
			this.customerFooterBand = new GroupFooterBand();
			this.customerTotalLabel = new XRLabel();
			this.startDateParameter = new Parameter();
			this.endDateParameter = new Parameter();
			this.balanceField = new CalculatedField();
			this.reportMonthParameter = new Parameter();
			this.reportYearParameter = new Parameter();
			this.regionParameter = new Parameter();
			this.languageParameter = new Parameter();
			this.monthHeaderBand = new GroupHeaderBand();
			this.letterDateLabel = new XRLabel();
			this.agingTotalLabel = new XRLabel();
			this.detailSubBand = new SubBand();
			this.commentRichText = new XRRichText();
			this.summarySubBand = new SubBand();
			this.noticeRichText = new XRRichText();
			this.footerSubBand = new SubBand();
			this.signOffRichText = new XRRichText();
			this.trailerSubBand = new SubBand();
			this.trailerLabel = new XRLabel();
			this.trailerNoteLabel = new XRLabel();
			this.agingHeaderBand = new GroupHeaderBand();
			this.agingTable = new XRTable();
			this.agingRow = new XRTableRow();
			this.agingCellBucket = new XRTableCell();
			this.agingCellCurrent = new XRTableCell();
			this.agingCell30Days = new XRTableCell();
			this.agingCell60Days = new XRTableCell();
			this.agingCell90Days = new XRTableCell();
			this.agingCellOver90 = new XRTableCell();
			this.recipientParameter = new Parameter();
			((ISupportInitialize)this.introRichText).BeginInit();
			((ISupportInitialize)this.accountTable).BeginInit();
			((ISupportInitialize)this.chargesTable).BeginInit();
			((ISupportInitialize)this.customerDataSource).BeginInit();
			((ISupportInitialize)this.summaryTable).BeginInit();
			((ISupportInitialize)this.paymentTable).BeginInit();
			((ISupportInitialize)this.balanceTable).BeginInit();
			((ISupportInitialize)this.closingRichText).BeginInit();
			((ISupportInitialize)this.headerTable).BeginInit();
			((ISupportInitialize)this.commentRichText).BeginInit();
			((ISupportInitialize)this.noticeRichText).BeginInit();
			((ISupportInitialize)this.signOffRichText).BeginInit();
			((ISupportInitialize)this.agingTable).BeginInit();
			((ISupportInitialize)this).BeginInit();
			// 
			// lineItemsBand
			// 
			this.lineItemsBand.Expanded = false;
			this.lineItemsBand.HeightF = 0F;
			this.lineItemsBand.Name = StringLookup.Get(5809);
			this.lineItemsBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			this.lineItemsBand.TextAlignment = TextAlignment.TopLeft;
			// 
			// topMargin
			// 
			this.topMargin.HeightF = 25F;
			this.topMargin.Name = StringLookup.Get(5822);
			this.topMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			this.topMargin.TextAlignment = TextAlignment.TopLeft;
			// 
			// titleLabel
			// 
			this.titleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(2387))});
			this.titleLabel.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
			this.titleLabel.ForeColor = Color.SteelBlue;
			this.titleLabel.LocationFloat = new PointFloat(13.99999F, 72.04165F);
			this.titleLabel.Name = StringLookup.Get(5941);
			this.titleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.titleLabel.SizeF = new SizeF(347.3056F, 12F);
			this.titleLabel.StylePriority.UseFont = false;
			this.titleLabel.StylePriority.UseForeColor = false;
			this.titleLabel.StylePriority.UseTextAlignment = false;
			this.titleLabel.Text = StringLookup.Get(5960);
			this.titleLabel.TextAlignment = TextAlignment.TopCenter;
			// 
			// addressLabel
			// 
			this.addressLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(2387))});
			this.addressLabel.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
			this.addressLabel.ForeColor = Color.SteelBlue;
			this.addressLabel.LocationFloat = new PointFloat(13.99999F, 60.04165F);
			this.addressLabel.Name = StringLookup.Get(6107);
			this.addressLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.addressLabel.SizeF = new SizeF(347.3056F, 12F);
			this.addressLabel.StylePriority.UseFont = false;
			this.addressLabel.StylePriority.UseForeColor = false;
			this.addressLabel.StylePriority.UseTextAlignment = false;
			this.addressLabel.TextAlignment = TextAlignment.TopCenter;
			// 
			// customerIdParameter
			// 
			this.customerIdParameter.Description = StringLookup.Get(2347);
			this.customerIdParameter.Name = StringLookup.Get(2347);
			// 
			// logoPicture
			// 
			this.logoPicture.Borders = BorderSide.None;
			this.logoPicture.LocationFloat = new PointFloat(9.999998F, 10.00001F);
			this.logoPicture.Name = StringLookup.Get(6126);
			this.logoPicture.SizeF = new SizeF(370.0556F, 50F);
			this.logoPicture.Sizing = ImageSizeMode.Squeeze;
			this.logoPicture.StylePriority.UseBorders = false;
			// 
			// footerLabel
			// 
			this.footerLabel.Font = new DXFont(StringLookup.Get(6291), 18F);
			this.footerLabel.LocationFloat = new PointFloat(458.0416F, 43.25F);
			this.footerLabel.Name = StringLookup.Get(6314);
			this.footerLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.footerLabel.SizeF = new SizeF(149.2754F, 31.99999F);
			this.footerLabel.StylePriority.UseFont = false;
			this.footerLabel.StylePriority.UseTextAlignment = false;
			this.footerLabel.Text = StringLookup.Get(19658);
			this.footerLabel.TextAlignment = TextAlignment.TopLeft;
			// 
			// bottomMargin
			// 
			this.bottomMargin.Controls.AddRange(new XRControl[] {
				this.pageNumberInfo,
				this.pageCountInfo,
				this.reportTitleLabel});
			this.bottomMargin.HeightF = 56F;
			this.bottomMargin.Name = StringLookup.Get(6380);
			this.bottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			this.bottomMargin.TextAlignment = TextAlignment.TopLeft;
			// 
			// pageNumberInfo
			// 
			this.pageNumberInfo.Font = new DXFont(StringLookup.Get(5930), 9F);
			this.pageNumberInfo.LocationFloat = new PointFloat(653.2084F, 3.999964F);
			this.pageNumberInfo.Name = StringLookup.Get(6405);
			this.pageNumberInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.pageNumberInfo.SizeF = new SizeF(143.7915F, 18.83335F);
			this.pageNumberInfo.StylePriority.UseFont = false;
			this.pageNumberInfo.StylePriority.UseTextAlignment = false;
			this.pageNumberInfo.TextAlignment = TextAlignment.TopRight;
			this.pageNumberInfo.TextFormatString = StringLookup.Get(6428);
			// 
			// pageCountInfo
			// 
			this.pageCountInfo.Font = new DXFont(StringLookup.Get(5930), 9F);
			this.pageCountInfo.LocationFloat = new PointFloat(315.7083F, 0F);
			this.pageCountInfo.Name = StringLookup.Get(6459);
			this.pageCountInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.pageCountInfo.PageInfo = PageInfo.DateTime;
			this.pageCountInfo.SizeF = new SizeF(155.2083F, 22.83331F);
			this.pageCountInfo.StylePriority.UseFont = false;
			this.pageCountInfo.StylePriority.UseTextAlignment = false;
			this.pageCountInfo.TextAlignment = TextAlignment.MiddleCenter;
			this.pageCountInfo.TextFormatString = StringLookup.Get(6482);
			// 
			// reportTitleLabel
			// 
			this.reportTitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
			this.reportTitleLabel.Font = new DXFont(StringLookup.Get(5930), 7F);
			this.reportTitleLabel.ForeColor = Color.SteelBlue;
			this.reportTitleLabel.LocationFloat = new PointFloat(1.589457E-05F, 0F);
			this.reportTitleLabel.Name = StringLookup.Get(6572);
			this.reportTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.reportTitleLabel.SizeF = new SizeF(243.75F, 22.83331F);
			this.reportTitleLabel.StylePriority.UseBackColor = false;
			this.reportTitleLabel.StylePriority.UseFont = false;
			this.reportTitleLabel.StylePriority.UseForeColor = false;
			this.reportTitleLabel.StylePriority.UseTextAlignment = false;
			this.reportTitleLabel.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// agingFilterParameter
			// 
			this.agingFilterParameter.Description = StringLookup.Get(2380);
			this.agingFilterParameter.Name = StringLookup.Get(2380);
			// 
			// fromDateParameter
			// 
			this.fromDateParameter.Description = StringLookup.Get(2373);
			this.fromDateParameter.Name = StringLookup.Get(2373);
			// 
			// toDateParameter
			// 
			this.toDateParameter.Description = StringLookup.Get(2362);
			this.toDateParameter.Name = StringLookup.Get(2362);
			// 
			// customerHeaderBand
			// 
			this.customerHeaderBand.Controls.AddRange(new XRControl[] {
				this.introRichText,
				this.accountBarCode,
				this.footerLabel,
				this.titleLabel,
				this.addressLabel,
				this.logoPicture,
				this.accountTable});
			this.customerHeaderBand.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
			this.customerHeaderBand.HeightF = 152.0834F;
			this.customerHeaderBand.Level = 2;
			this.customerHeaderBand.Name = StringLookup.Get(19675);
			this.customerHeaderBand.PageBreak = PageBreak.AfterBand;
			this.customerHeaderBand.RepeatEveryPage = true;
			// 
			// introRichText
			// 
			this.introRichText.Font = new DXFont(StringLookup.Get(5930), 8F);
			this.introRichText.LocationFloat = new PointFloat(414.2915F, 120.7778F);
			this.introRichText.Name = StringLookup.Get(11394);
			this.introRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
			this.introRichText.SizeF = new SizeF(382.7082F, 16.04169F);
			this.introRichText.StylePriority.UseBorderColor = false;
			this.introRichText.StylePriority.UseFont = false;
			// 
			// accountBarCode
			// 
			this.accountBarCode.AutoModule = true;
			this.accountBarCode.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
			this.accountBarCode.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
			this.accountBarCode.LocationFloat = new PointFloat(633.4666F, 10.00001F);
			this.accountBarCode.Name = StringLookup.Get(19745);
			this.accountBarCode.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
			this.accountBarCode.SizeF = new SizeF(163.5333F, 65.24998F);
			this.accountBarCode.StylePriority.UseFont = false;
			this.accountBarCode.StylePriority.UseTextAlignment = false;
			this.accountBarCode.Symbology = code128Generator;
			this.accountBarCode.TextAlignment = TextAlignment.MiddleCenter;
			// 
			// accountTable
			// 
			this.accountTable.LocationFloat = new PointFloat(483.4583F, 78.24999F);
			this.accountTable.Name = StringLookup.Get(11692);
			this.accountTable.Rows.AddRange(new XRTableRow[] {
				this.accountRow,
				this.detailRow,
				this.summaryRow});
			this.accountTable.SizeF = new SizeF(313.5417F, 41.31947F);
			// 
			// accountRow
			// 
			this.accountRow.Cells.AddRange(new XRTableCell[] {
				this.accountCellNumber,
				this.accountCellDate,
				this.accountCellAmount});
			this.accountRow.Name = StringLookup.Get(11855);
			this.accountRow.Weight = 0.5416666030883789D;
			// 
			// accountCellNumber
			// 
			this.accountCellNumber.Font = new DXFont(StringLookup.Get(6291), 6F);
			this.accountCellNumber.Name = StringLookup.Get(12451);
			this.accountCellNumber.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.accountCellNumber.StylePriority.UseFont = false;
			this.accountCellNumber.StylePriority.UsePadding = false;
			this.accountCellNumber.StylePriority.UseTextAlignment = false;
			this.accountCellNumber.Text = StringLookup.Get(19766);
			this.accountCellNumber.TextAlignment = TextAlignment.MiddleLeft;
			this.accountCellNumber.Weight = 1D;
			// 
			// accountCellDate
			// 
			this.accountCellDate.Font = new DXFont(StringLookup.Get(6291), 6F);
			this.accountCellDate.Name = StringLookup.Get(12632);
			this.accountCellDate.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.accountCellDate.StylePriority.UseFont = false;
			this.accountCellDate.StylePriority.UsePadding = false;
			this.accountCellDate.StylePriority.UseTextAlignment = false;
			this.accountCellDate.Text = StringLookup.Get(19789);
			this.accountCellDate.TextAlignment = TextAlignment.MiddleCenter;
			this.accountCellDate.Weight = 1D;
			// 
			// accountCellAmount
			// 
			this.accountCellAmount.Font = new DXFont(StringLookup.Get(6291), 6F);
			this.accountCellAmount.Name = StringLookup.Get(12129);
			this.accountCellAmount.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.accountCellAmount.StylePriority.UseFont = false;
			this.accountCellAmount.StylePriority.UsePadding = false;
			this.accountCellAmount.StylePriority.UseTextAlignment = false;
			this.accountCellAmount.Text = StringLookup.Get(19812);
			this.accountCellAmount.TextAlignment = TextAlignment.MiddleLeft;
			this.accountCellAmount.Weight = 1D;
			// 
			// detailRow
			// 
			this.detailRow.Cells.AddRange(new XRTableCell[] {
				this.detailCellInvoice,
				this.detailCellDue,
				this.detailCellAmount});
			this.detailRow.Name = StringLookup.Get(11709);
			this.detailRow.Weight = 0.6805554580688475D;
			// 
			// detailCellInvoice
			// 
			this.detailCellInvoice.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19831))});
			this.detailCellInvoice.Font = new DXFont(StringLookup.Get(5930), 9F);
			this.detailCellInvoice.Name = StringLookup.Get(12156);
			this.detailCellInvoice.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.detailCellInvoice.StylePriority.UseFont = false;
			this.detailCellInvoice.StylePriority.UsePadding = false;
			this.detailCellInvoice.StylePriority.UseTextAlignment = false;
			this.detailCellInvoice.TextAlignment = TextAlignment.TopLeft;
			this.detailCellInvoice.Weight = 1D;
			// 
			// detailCellDue
			// 
			this.detailCellDue.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
			this.detailCellDue.Font = new DXFont(StringLookup.Get(5930), 9F);
			this.detailCellDue.Name = StringLookup.Get(12337);
			this.detailCellDue.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.detailCellDue.StylePriority.UseFont = false;
			this.detailCellDue.StylePriority.UsePadding = false;
			this.detailCellDue.StylePriority.UseTextAlignment = false;
			this.detailCellDue.TextAlignment = TextAlignment.TopCenter;
			this.detailCellDue.Weight = 1D;
			// 
			// detailCellAmount
			// 
			this.detailCellAmount.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
			this.detailCellAmount.Font = new DXFont(StringLookup.Get(5930), 9F);
			this.detailCellAmount.Name = StringLookup.Get(16586);
			this.detailCellAmount.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.detailCellAmount.StylePriority.UseFont = false;
			this.detailCellAmount.StylePriority.UsePadding = false;
			this.detailCellAmount.StylePriority.UseTextAlignment = false;
			this.detailCellAmount.TextAlignment = TextAlignment.TopLeft;
			this.detailCellAmount.Weight = 1D;
			this.detailCellAmount.PrintOnPage += new PrintOnPageEventHandler(this.HandlePrintOnPage);
			// 
			// summaryRow
			// 
			this.summaryRow.Cells.AddRange(new XRTableCell[] {
				this.summaryCell});
			this.summaryRow.Name = StringLookup.Get(12659);
			this.summaryRow.Weight = 0.4305562591552736D;
			// 
			// summaryCell
			// 
			this.summaryCell.Font = new DXFont(StringLookup.Get(5930), 5F);
			this.summaryCell.Name = StringLookup.Get(17102);
			this.summaryCell.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.summaryCell.StylePriority.UseFont = false;
			this.summaryCell.StylePriority.UsePadding = false;
			this.summaryCell.StylePriority.UseTextAlignment = false;
			this.summaryCell.Text = StringLookup.Get(19893);
			this.summaryCell.Weight = 3D;
			// 
			// groupLabel
			// 
			this.groupLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
			this.groupLabel.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold | DXFontStyle.Italic);
			this.groupLabel.LocationFloat = new PointFloat(24.00185F, 41.91653F);
			this.groupLabel.Name = StringLookup.Get(7142);
			this.groupLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.groupLabel.SizeF = new SizeF(316.3195F, 23F);
			this.groupLabel.StylePriority.UseFont = false;
			// 
			// nestedDetailReport
			// 
			this.nestedDetailReport.Bands.AddRange(new Band[] {
				this.nestedDetailBand,
				this.accountHeaderBand,
				this.agingFooterBand,
				this.letterHeaderBand,
				this.invoiceFooterBand});
			this.nestedDetailReport.DataMember = StringLookup.Get(19942);
			this.nestedDetailReport.DataSource = this.customerDataSource;
			this.nestedDetailReport.Level = 0;
			this.nestedDetailReport.Name = StringLookup.Get(8227);
			// 
			// nestedDetailBand
			// 
			this.nestedDetailBand.Controls.AddRange(new XRControl[] {
				this.chargesTable});
			this.nestedDetailBand.HeightF = 28.28789F;
			this.nestedDetailBand.Name = StringLookup.Get(8252);
			this.nestedDetailBand.BeforePrint += new BeforePrintEventHandler(this.CountPrintedPage);
			// 
			// chargesTable
			// 
			this.chargesTable.LocationFloat = new PointFloat(0F, 0F);
			this.chargesTable.Name = StringLookup.Get(19965);
			this.chargesTable.Rows.AddRange(new XRTableRow[] {
				this.chargesRow});
			this.chargesTable.SizeF = new SizeF(796.9997F, 28.28789F);
			// 
			// chargesRow
			// 
			this.chargesRow.BackColor = Color.Transparent;
			this.chargesRow.Cells.AddRange(new XRTableCell[] {
				this.chargesCellDescription,
				this.chargesCellDate,
				this.chargesCellReference,
				this.chargesCellQuantity,
				this.chargesCellRate,
				this.chargesCellTotal});
			this.chargesRow.Font = new DXFont(StringLookup.Get(5930), 9F);
			this.chargesRow.Name = StringLookup.Get(18566);
			this.chargesRow.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
			this.chargesRow.StylePriority.UseBackColor = false;
			this.chargesRow.StylePriority.UseFont = false;
			this.chargesRow.StylePriority.UsePadding = false;
			this.chargesRow.StylePriority.UseTextAlignment = false;
			this.chargesRow.TextAlignment = TextAlignment.MiddleLeft;
			this.chargesRow.Weight = 1.1315158559667984D;
			// 
			// chargesCellDescription
			// 
			this.chargesCellDescription.Controls.AddRange(new XRControl[] {
				this.chargesNoteLabel,
				this.chargesAmountLabel});
			this.chargesCellDescription.Font = new DXFont(StringLookup.Get(5930), 8F);
			this.chargesCellDescription.Multiline = true;
			this.chargesCellDescription.Name = StringLookup.Get(19982);
			this.chargesCellDescription.StylePriority.UseFont = false;
			this.chargesCellDescription.Weight = 1D;
			// 
			// chargesNoteLabel
			// 
			this.chargesNoteLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20009))});
			this.chargesNoteLabel.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
			this.chargesNoteLabel.LocationFloat = new PointFloat(0F, 18.62958F);
			this.chargesNoteLabel.Name = StringLookup.Get(7338);
			this.chargesNoteLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.chargesNoteLabel.SizeF = new SizeF(138.8447F, 18F);
			this.chargesNoteLabel.StylePriority.UseFont = false;
			this.chargesNoteLabel.BeforePrint += new BeforePrintEventHandler(this.CancelExtraPages);
			// 
			// chargesAmountLabel
			// 
			this.chargesAmountLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050))});
			this.chargesAmountLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.chargesAmountLabel.LocationFloat = new PointFloat(0F, 0F);
			this.chargesAmountLabel.Name = StringLookup.Get(6778);
			this.chargesAmountLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.chargesAmountLabel.SizeF = new SizeF(138.8447F, 18F);
			this.chargesAmountLabel.StylePriority.UseFont = false;
			this.chargesAmountLabel.BeforePrint += new BeforePrintEventHandler(this.CancelExtraPages);
			// 
			// chargesCellDate
			// 
			this.chargesCellDate.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
			this.chargesCellDate.Name = StringLookup.Get(18225);
			this.chargesCellDate.StylePriority.UseTextAlignment = false;
			this.chargesCellDate.TextAlignment = TextAlignment.MiddleCenter;
			this.chargesCellDate.Weight = 0.7402228369731332D;
			// 
			// chargesCellReference
			// 
			this.chargesCellReference.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
			this.chargesCellReference.Name = StringLookup.Get(18512);
			this.chargesCellReference.Weight = 1.8234014412878374D;
			// 
			// chargesCellQuantity
			// 
			this.chargesCellQuantity.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
			this.chargesCellQuantity.Name = StringLookup.Get(18431);
			this.chargesCellQuantity.StylePriority.UseTextAlignment = false;
			this.chargesCellQuantity.TextAlignment = TextAlignment.MiddleCenter;
			this.chargesCellQuantity.Weight = 0.5715557303222443D;
			// 
			// chargesCellRate
			// 
			this.chargesCellRate.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
			this.chargesCellRate.Name = StringLookup.Get(18485);
			this.chargesCellRate.StylePriority.UseTextAlignment = false;
			this.chargesCellRate.TextAlignment = TextAlignment.MiddleRight;
			this.chargesCellRate.TextFormatString = StringLookup.Get(20142);
			this.chargesCellRate.Weight = 0.7267501070604448D;
			// 
			// chargesCellTotal
			// 
			this.chargesCellTotal.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
			this.chargesCellTotal.Name = StringLookup.Get(18591);
			this.chargesCellTotal.StylePriority.UseTextAlignment = false;
			this.chargesCellTotal.TextAlignment = TextAlignment.MiddleRight;
			this.chargesCellTotal.TextFormatString = StringLookup.Get(20142);
			this.chargesCellTotal.Weight = 0.8782927213294732D;
			// 
			// accountHeaderBand
			// 
			this.accountHeaderBand.Expanded = false;
			this.accountHeaderBand.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(20176), XRColumnSortOrder.Ascending)});
			this.accountHeaderBand.HeightF = 0F;
			this.accountHeaderBand.Level = 1;
			this.accountHeaderBand.Name = StringLookup.Get(20191);
			// 
			// agingFooterBand
			// 
			this.agingFooterBand.Controls.AddRange(new XRControl[] {
				this.agingFooterLabel,
				this.agingFooterTotal});
			this.agingFooterBand.HeightF = 23.00001F;
			this.agingFooterBand.Name = StringLookup.Get(20230);
			// 
			// agingFooterLabel
			// 
			this.agingFooterLabel.AutoWidth = true;
			this.agingFooterLabel.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
			this.agingFooterLabel.LocationFloat = new PointFloat(138.8448F, 0F);
			this.agingFooterLabel.Name = StringLookup.Get(7614);
			this.agingFooterLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.agingFooterLabel.SizeF = new SizeF(603.2894F, 22.99999F);
			this.agingFooterLabel.StylePriority.UseFont = false;
			this.agingFooterLabel.StylePriority.UseTextAlignment = false;
			this.agingFooterLabel.Text = StringLookup.Get(20265);
			this.agingFooterLabel.TextAlignment = TextAlignment.MiddleRight;
			// 
			// agingFooterTotal
			// 
			this.agingFooterTotal.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
			this.agingFooterTotal.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
			this.agingFooterTotal.LocationFloat = new PointFloat(742.6758F, 0F);
			this.agingFooterTotal.Name = StringLookup.Get(6654);
			this.agingFooterTotal.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.agingFooterTotal.SizeF = new SizeF(54.32391F, 23F);
			this.agingFooterTotal.StylePriority.UseFont = false;
			this.agingFooterTotal.StylePriority.UseTextAlignment = false;
			agingFooterSummary.Running = SummaryRunning.Group;
			this.agingFooterTotal.Summary = agingFooterSummary;
			this.agingFooterTotal.TextAlignment = TextAlignment.MiddleRight;
			this.agingFooterTotal.TextFormatString = StringLookup.Get(20142);
			// 
			// letterHeaderBand
			// 
			this.letterHeaderBand.Expanded = false;
			this.letterHeaderBand.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(20345), XRColumnSortOrder.Ascending)});
			this.letterHeaderBand.HeightF = 0F;
			this.letterHeaderBand.Name = StringLookup.Get(20360);
			this.letterHeaderBand.BeforePrint += new BeforePrintEventHandler(this.ResetPrintCount);
			// 
			// invoiceFooterBand
			// 
			this.invoiceFooterBand.Controls.AddRange(new XRControl[] {
				this.signatureLabel,
				this.invoiceTotalLabel});
			this.invoiceFooterBand.HeightF = 25.17052F;
			this.invoiceFooterBand.Level = 1;
			this.invoiceFooterBand.Name = StringLookup.Get(20395);
			// 
			// signatureLabel
			// 
			this.signatureLabel.AutoWidth = true;
			this.signatureLabel.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
			this.signatureLabel.LocationFloat = new PointFloat(138.8448F, 0F);
			this.signatureLabel.Name = StringLookup.Get(7414);
			this.signatureLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.signatureLabel.SizeF = new SizeF(603.2894F, 22.99999F);
			this.signatureLabel.StylePriority.UseFont = false;
			this.signatureLabel.StylePriority.UseTextAlignment = false;
			this.signatureLabel.Text = StringLookup.Get(20432);
			this.signatureLabel.TextAlignment = TextAlignment.MiddleRight;
			// 
			// invoiceTotalLabel
			// 
			this.invoiceTotalLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
			this.invoiceTotalLabel.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
			this.invoiceTotalLabel.LocationFloat = new PointFloat(742.6758F, 0F);
			this.invoiceTotalLabel.Name = StringLookup.Get(20487);
			this.invoiceTotalLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.invoiceTotalLabel.SizeF = new SizeF(54.32422F, 23F);
			this.invoiceTotalLabel.StylePriority.UseFont = false;
			this.invoiceTotalLabel.StylePriority.UseTextAlignment = false;
			invoiceTotalSummary.Running = SummaryRunning.Group;
			this.invoiceTotalLabel.Summary = invoiceTotalSummary;
			this.invoiceTotalLabel.TextAlignment = TextAlignment.MiddleRight;
			this.invoiceTotalLabel.TextFormatString = StringLookup.Get(20142);
			// 
			// customerDataSource
			// 
			this.customerDataSource.DataSource = typeof(CollectionLetterDTO);
			this.customerDataSource.Name = StringLookup.Get(10978);
			// 
			// disclaimerLabel
			// 
			this.disclaimerLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20506))});
			this.disclaimerLabel.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
			this.disclaimerLabel.LocationFloat = new PointFloat(24.00185F, 87.9165F);
			this.disclaimerLabel.Name = StringLookup.Get(6710);
			this.disclaimerLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.disclaimerLabel.SizeF = new SizeF(316.3195F, 22.22217F);
			this.disclaimerLabel.StylePriority.UseFont = false;
			// 
			// summaryTable
			// 
			this.summaryTable.BorderColor = Color.Silver;
			this.summaryTable.Borders = BorderSide.All;
			this.summaryTable.BorderWidth = 0.5F;
			this.summaryTable.LocationFloat = new PointFloat(425.2584F, 6.249873F);
			this.summaryTable.Name = StringLookup.Get(7650);
			this.summaryTable.Rows.AddRange(new XRTableRow[] {
				this.summaryRowOne,
				this.totalRow,
				this.noteRow,
				this.contactRow,
				this.footnoteRow});
			this.summaryTable.SizeF = new SizeF(365.4915F, 152.0834F);
			this.summaryTable.StylePriority.UseBorderColor = false;
			this.summaryTable.StylePriority.UseBorders = false;
			this.summaryTable.StylePriority.UseBorderWidth = false;
			// 
			// summaryRowOne
			// 
			this.summaryRowOne.Cells.AddRange(new XRTableCell[] {
				this.summaryCellTotal});
			this.summaryRowOne.Name = StringLookup.Get(7667);
			this.summaryRowOne.Weight = 0.6575344218122801D;
			// 
			// summaryCellTotal
			// 
			this.summaryCellTotal.Font = new DXFont(StringLookup.Get(5930), 8F);
			this.summaryCellTotal.Name = StringLookup.Get(7690);
			this.summaryCellTotal.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.summaryCellTotal.StylePriority.UseFont = false;
			this.summaryCellTotal.StylePriority.UsePadding = false;
			this.summaryCellTotal.StylePriority.UseTextAlignment = false;
			this.summaryCellTotal.Text = StringLookup.Get(20539);
			this.summaryCellTotal.TextAlignment = TextAlignment.MiddleLeft;
			this.summaryCellTotal.Weight = 2D;
			// 
			// totalRow
			// 
			this.totalRow.Cells.AddRange(new XRTableCell[] {
				this.totalCell});
			this.totalRow.Name = StringLookup.Get(12364);
			this.totalRow.Weight = 1.4273971266929495D;
			// 
			// totalCell
			// 
			this.totalCell.Controls.AddRange(new XRControl[] {
				this.paymentTable});
			this.totalCell.Name = StringLookup.Get(7762);
			this.totalCell.Weight = 2D;
			// 
			// paymentTable
			// 
			this.paymentTable.LocationFloat = new PointFloat(2.991486F, 0F);
			this.paymentTable.Name = StringLookup.Get(17839);
			this.paymentTable.Rows.AddRange(new XRTableRow[] {
				this.paymentRow});
			this.paymentTable.SizeF = new SizeF(352.5001F, 38.66665F);
			// 
			// paymentRow
			// 
			this.paymentRow.BorderColor = Color.Transparent;
			this.paymentRow.Cells.AddRange(new XRTableCell[] {
				this.paymentCellDate,
				this.paymentCellReference,
				this.paymentCellMethod,
				this.paymentCellAmount});
			this.paymentRow.Name = StringLookup.Get(18200);
			this.paymentRow.StylePriority.UseBorderColor = false;
			this.paymentRow.Weight = 1.546666023763119D;
			// 
			// paymentCellDate
			// 
			this.paymentCellDate.Controls.AddRange(new XRControl[] {
				this.signaturePicture,
				this.topRuleShape});
			this.paymentCellDate.Name = StringLookup.Get(7724);
			this.paymentCellDate.Weight = 1D;
			// 
			// signaturePicture
			// 
			this.signaturePicture.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
			this.signaturePicture.LocationFloat = new PointFloat(10F, 5.333324F);
			this.signaturePicture.Name = StringLookup.Get(20678);
			this.signaturePicture.SizeF = new SizeF(50F, 28F);
			this.signaturePicture.Sizing = ImageSizeMode.StretchImage;
			// 
			// topRuleShape
			// 
			this.topRuleShape.BorderWidth = 1F;
			this.topRuleShape.LocationFloat = new PointFloat(63.25012F, 11.99999F);
			this.topRuleShape.Name = StringLookup.Get(17337);
			this.topRuleShape.Shape = topRuleRectangle;
			this.topRuleShape.SizeF = new SizeF(20.13889F, 16.66667F);
			this.topRuleShape.StylePriority.UseBorderWidth = false;
			// 
			// paymentCellReference
			// 
			this.paymentCellReference.Controls.AddRange(new XRControl[] {
				this.sealPicture,
				this.dividerShape});
			this.paymentCellReference.Name = StringLookup.Get(7796);
			this.paymentCellReference.Weight = 1D;
			// 
			// sealPicture
			// 
			this.sealPicture.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20705)));
			this.sealPicture.LocationFloat = new PointFloat(10.00004F, 5.333324F);
			this.sealPicture.Name = StringLookup.Get(20756);
			this.sealPicture.SizeF = new SizeF(50F, 28F);
			this.sealPicture.Sizing = ImageSizeMode.StretchImage;
			// 
			// dividerShape
			// 
			this.dividerShape.BorderWidth = 1F;
			this.dividerShape.LocationFloat = new PointFloat(64.22729F, 11.99999F);
			this.dividerShape.Name = StringLookup.Get(16876);
			this.dividerShape.Shape = dividerRectangle;
			this.dividerShape.SizeF = new SizeF(20.13889F, 16.66667F);
			this.dividerShape.StylePriority.UseBorderWidth = false;
			// 
			// paymentCellMethod
			// 
			this.paymentCellMethod.Controls.AddRange(new XRControl[] {
				this.letterheadPicture,
				this.middleRuleShape});
			this.paymentCellMethod.Name = StringLookup.Get(17487);
			this.paymentCellMethod.Weight = 1D;
			// 
			// letterheadPicture
			// 
			this.letterheadPicture.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20783)));
			this.letterheadPicture.LocationFloat = new PointFloat(10.44067F, 5.333324F);
			this.letterheadPicture.Name = StringLookup.Get(20834);
			this.letterheadPicture.SizeF = new SizeF(50F, 28F);
			this.letterheadPicture.Sizing = ImageSizeMode.StretchImage;
			// 
			// middleRuleShape
			// 
			this.middleRuleShape.BorderWidth = 1F;
			this.middleRuleShape.LocationFloat = new PointFloat(63.65155F, 11.99999F);
			this.middleRuleShape.Name = StringLookup.Get(16848);
			this.middleRuleShape.Shape = middleRuleRectangle;
			this.middleRuleShape.SizeF = new SizeF(20.13889F, 16.66667F);
			this.middleRuleShape.StylePriority.UseBorderWidth = false;
			// 
			// paymentCellAmount
			// 
			this.paymentCellAmount.Controls.AddRange(new XRControl[] {
				this.footerPicture,
				this.bottomRuleShape});
			this.paymentCellAmount.Name = StringLookup.Get(17545);
			this.paymentCellAmount.Weight = 0.9852605256781558D;
			// 
			// footerPicture
			// 
			this.footerPicture.ImageSource = new ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20861)));
			this.footerPicture.LocationFloat = new PointFloat(9.999974F, 5.333324F);
			this.footerPicture.Name = StringLookup.Get(20912);
			this.footerPicture.SizeF = new SizeF(50F, 28F);
			this.footerPicture.Sizing = ImageSizeMode.StretchImage;
			// 
			// bottomRuleShape
			// 
			this.bottomRuleShape.BorderWidth = 1F;
			this.bottomRuleShape.LocationFloat = new PointFloat(64.99994F, 11.99999F);
			this.bottomRuleShape.Name = StringLookup.Get(16831);
			this.bottomRuleShape.Shape = bottomRuleRectangle;
			this.bottomRuleShape.SizeF = new SizeF(20.13889F, 16.66667F);
			this.bottomRuleShape.StylePriority.UseBorderWidth = false;
			// 
			// noteRow
			// 
			this.noteRow.Cells.AddRange(new XRTableCell[] {
				this.noteCellLabel,
				this.noteCellText});
			this.noteRow.Name = StringLookup.Get(12069);
			this.noteRow.Weight = 0.9493143069913844D;
			// 
			// noteCellLabel
			// 
			this.noteCellLabel.Font = new DXFont(StringLookup.Get(5930), 6F);
			this.noteCellLabel.Name = StringLookup.Get(17129);
			this.noteCellLabel.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
			this.noteCellLabel.StylePriority.UseFont = false;
			this.noteCellLabel.StylePriority.UsePadding = false;
			this.noteCellLabel.Text = StringLookup.Get(20939);
			this.noteCellLabel.Weight = 1D;
			// 
			// noteCellText
			// 
			this.noteCellText.Font = new DXFont(StringLookup.Get(5930), 6F);
			this.noteCellText.Name = StringLookup.Get(17209);
			this.noteCellText.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
			this.noteCellText.StylePriority.UseFont = false;
			this.noteCellText.StylePriority.UsePadding = false;
			this.noteCellText.Text = StringLookup.Get(20962);
			this.noteCellText.Weight = 1D;
			// 
			// contactRow
			// 
			this.contactRow.Cells.AddRange(new XRTableCell[] {
				this.contactCellLabel,
				this.contactCellValue});
			this.contactRow.Name = StringLookup.Get(20991);
			this.contactRow.Weight = 0.9771696386933757D;
			// 
			// contactCellLabel
			// 
			this.contactCellLabel.Font = new DXFont(StringLookup.Get(5930), 6F);
			this.contactCellLabel.Name = StringLookup.Get(17354);
			this.contactCellLabel.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
			this.contactCellLabel.StylePriority.UseFont = false;
			this.contactCellLabel.StylePriority.UsePadding = false;
			this.contactCellLabel.Text = StringLookup.Get(21016);
			this.contactCellLabel.Weight = 1D;
			// 
			// contactCellValue
			// 
			this.contactCellValue.Font = new DXFont(StringLookup.Get(5930), 6F);
			this.contactCellValue.Name = StringLookup.Get(17381);
			this.contactCellValue.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
			this.contactCellValue.StylePriority.UseFont = false;
			this.contactCellValue.StylePriority.UsePadding = false;
			this.contactCellValue.Text = StringLookup.Get(21035);
			this.contactCellValue.Weight = 1D;
			// 
			// footnoteRow
			// 
			this.footnoteRow.Cells.AddRange(new XRTableCell[] {
				this.footnoteCellLabel,
				this.footnoteCellValue});
			this.footnoteRow.Name = StringLookup.Get(21054);
			this.footnoteRow.Weight = 0.9885845058100102D;
			// 
			// footnoteCellLabel
			// 
			this.footnoteCellLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.footnoteCellLabel.Name = StringLookup.Get(17408);
			this.footnoteCellLabel.Padding = new PaddingInfo(1, 1, 1, 1, 100F);
			this.footnoteCellLabel.StylePriority.UseFont = false;
			this.footnoteCellLabel.StylePriority.UsePadding = false;
			this.footnoteCellLabel.StylePriority.UseTextAlignment = false;
			this.footnoteCellLabel.Text = StringLookup.Get(21079);
			this.footnoteCellLabel.TextAlignment = TextAlignment.BottomRight;
			this.footnoteCellLabel.Weight = 1D;
			// 
			// footnoteCellValue
			// 
			this.footnoteCellValue.Name = StringLookup.Get(17435);
			this.footnoteCellValue.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
			this.footnoteCellValue.StylePriority.UsePadding = false;
			this.footnoteCellValue.Weight = 1D;
			// 
			// secondDetailReport
			// 
			this.secondDetailReport.Bands.AddRange(new Band[] {
				this.secondDetailBand,
				this.invoiceHeaderBand});
			this.secondDetailReport.DataMember = StringLookup.Get(14412);
			this.secondDetailReport.DataSource = this.customerDataSource;
			this.secondDetailReport.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
			this.secondDetailReport.Level = 1;
			this.secondDetailReport.Name = StringLookup.Get(9522);
			// 
			// secondDetailBand
			// 
			this.secondDetailBand.Controls.AddRange(new XRControl[] {
				this.balanceTable});
			this.secondDetailBand.HeightF = 25F;
			this.secondDetailBand.Name = StringLookup.Get(21209);
			this.secondDetailBand.SubBands.AddRange(new SubBand[] {
				this.remarksSubBand});
			// 
			// balanceTable
			// 
			this.balanceTable.LocationFloat = new PointFloat(0F, 0F);
			this.balanceTable.Name = StringLookup.Get(11484);
			this.balanceTable.Rows.AddRange(new XRTableRow[] {
				this.balanceRow});
			this.balanceTable.SizeF = new SizeF(797F, 25F);
			// 
			// balanceRow
			// 
			this.balanceRow.Cells.AddRange(new XRTableCell[] {
				this.balanceCellDate,
				this.balanceCellNumber,
				this.balanceCellAmount,
				this.balanceCellStatus});
			this.balanceRow.Name = StringLookup.Get(11160);
			this.balanceRow.Weight = 11.5D;
			// 
			// balanceCellDate
			// 
			this.balanceCellDate.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
			this.balanceCellDate.Font = new DXFont(StringLookup.Get(5930), 9.75F);
			this.balanceCellDate.Name = StringLookup.Get(8144);
			this.balanceCellDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.balanceCellDate.StylePriority.UseFont = false;
			this.balanceCellDate.StylePriority.UsePadding = false;
			this.balanceCellDate.StylePriority.UseTextAlignment = false;
			this.balanceCellDate.Text = StringLookup.Get(8144);
			this.balanceCellDate.TextAlignment = TextAlignment.MiddleLeft;
			this.balanceCellDate.Weight = 0.2518891687657431D;
			// 
			// balanceCellNumber
			// 
			this.balanceCellNumber.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
			this.balanceCellNumber.Font = new DXFont(StringLookup.Get(5930), 9.75F);
			this.balanceCellNumber.Name = StringLookup.Get(11732);
			this.balanceCellNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.balanceCellNumber.StylePriority.UseFont = false;
			this.balanceCellNumber.StylePriority.UsePadding = false;
			this.balanceCellNumber.StylePriority.UseTextAlignment = false;
			this.balanceCellNumber.Text = StringLookup.Get(11732);
			this.balanceCellNumber.TextAlignment = TextAlignment.MiddleLeft;
			this.balanceCellNumber.Weight = 0.2518891687657431D;
			// 
			// balanceCellAmount
			// 
			this.balanceCellAmount.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
			this.balanceCellAmount.Font = new DXFont(StringLookup.Get(5930), 9.75F);
			this.balanceCellAmount.Name = StringLookup.Get(11759);
			this.balanceCellAmount.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.balanceCellAmount.StylePriority.UseFont = false;
			this.balanceCellAmount.StylePriority.UsePadding = false;
			this.balanceCellAmount.StylePriority.UseTextAlignment = false;
			this.balanceCellAmount.Text = StringLookup.Get(11759);
			this.balanceCellAmount.TextAlignment = TextAlignment.MiddleLeft;
			this.balanceCellAmount.Weight = 0.2518891687657431D;
			// 
			// balanceCellStatus
			// 
			this.balanceCellStatus.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
			this.balanceCellStatus.Font = new DXFont(StringLookup.Get(5930), 9.75F);
			this.balanceCellStatus.Name = StringLookup.Get(11786);
			this.balanceCellStatus.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.balanceCellStatus.StylePriority.UseFont = false;
			this.balanceCellStatus.StylePriority.UsePadding = false;
			this.balanceCellStatus.StylePriority.UseTextAlignment = false;
			this.balanceCellStatus.TextAlignment = TextAlignment.MiddleRight;
			this.balanceCellStatus.TextFormatString = StringLookup.Get(20142);
			this.balanceCellStatus.Weight = 0.2518891687657431D;
			// 
			// remarksSubBand
			// 
			this.remarksSubBand.Controls.AddRange(new XRControl[] {
				this.closingRichText});
			this.remarksSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
			this.remarksSubBand.HeightF = 23F;
			this.remarksSubBand.Name = StringLookup.Get(21244);
			// 
			// closingRichText
			// 
			this.closingRichText.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
			this.closingRichText.Font = new DXFont(StringLookup.Get(10242), 9.75F);
			this.closingRichText.LocationFloat = new PointFloat(0F, 0F);
			this.closingRichText.Name = StringLookup.Get(10273);
			this.closingRichText.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.closingRichText.SerializableRtfString = resources.GetString(StringLookup.Get(10296));
			this.closingRichText.SizeF = new SizeF(796.9996F, 23F);
			// 
			// invoiceHeaderBand
			// 
			this.invoiceHeaderBand.Controls.AddRange(new XRControl[] {
				this.headerTable});
			this.invoiceHeaderBand.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(21283), XRColumnSortOrder.Ascending)});
			this.invoiceHeaderBand.HeightF = 50F;
			this.invoiceHeaderBand.Name = StringLookup.Get(21302);
			this.invoiceHeaderBand.RepeatEveryPage = true;
			// 
			// headerTable
			// 
			this.headerTable.BackColor = Color.Gainsboro;
			this.headerTable.LocationFloat = new PointFloat(0F, 0F);
			this.headerTable.Name = StringLookup.Get(11838);
			this.headerTable.Rows.AddRange(new XRTableRow[] {
				this.remarksRow,
				this.headerRow});
			this.headerTable.SizeF = new SizeF(797F, 50F);
			this.headerTable.StylePriority.UseBackColor = false;
			// 
			// remarksRow
			// 
			this.remarksRow.Cells.AddRange(new XRTableCell[] {
				this.remarksCell});
			this.remarksRow.Name = StringLookup.Get(7891);
			this.remarksRow.Weight = 11.5D;
			// 
			// remarksCell
			// 
			this.remarksCell.BackColor = Color.Transparent;
			this.remarksCell.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
			this.remarksCell.Name = StringLookup.Get(7830);
			this.remarksCell.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.remarksCell.StylePriority.UseBackColor = false;
			this.remarksCell.StylePriority.UseFont = false;
			this.remarksCell.StylePriority.UsePadding = false;
			this.remarksCell.StylePriority.UseTextAlignment = false;
			this.remarksCell.Text = StringLookup.Get(21329);
			this.remarksCell.TextAlignment = TextAlignment.MiddleLeft;
			this.remarksCell.Weight = 1.0075566750629723D;
			// 
			// headerRow
			// 
			this.headerRow.Cells.AddRange(new XRTableCell[] {
				this.headerCellName,
				this.headerCellAddress,
				this.headerCellCity,
				this.headerCellAmount});
			this.headerRow.Name = StringLookup.Get(11501);
			this.headerRow.Weight = 11.5D;
			// 
			// headerCellName
			// 
			this.headerCellName.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.headerCellName.Name = StringLookup.Get(12719);
			this.headerCellName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.headerCellName.StylePriority.UseFont = false;
			this.headerCellName.StylePriority.UsePadding = false;
			this.headerCellName.StylePriority.UseTextAlignment = false;
			this.headerCellName.Text = StringLookup.Get(15246);
			this.headerCellName.TextAlignment = TextAlignment.MiddleLeft;
			this.headerCellName.Weight = 0.2518891687657431D;
			// 
			// headerCellAddress
			// 
			this.headerCellAddress.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.headerCellAddress.Name = StringLookup.Get(12746);
			this.headerCellAddress.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.headerCellAddress.StylePriority.UseFont = false;
			this.headerCellAddress.StylePriority.UsePadding = false;
			this.headerCellAddress.StylePriority.UseTextAlignment = false;
			this.headerCellAddress.Text = StringLookup.Get(21366);
			this.headerCellAddress.TextAlignment = TextAlignment.MiddleLeft;
			this.headerCellAddress.Weight = 0.2518891687657431D;
			// 
			// headerCellCity
			// 
			this.headerCellCity.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.headerCellCity.Name = StringLookup.Get(12927);
			this.headerCellCity.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.headerCellCity.StylePriority.UseFont = false;
			this.headerCellCity.StylePriority.UsePadding = false;
			this.headerCellCity.StylePriority.UseTextAlignment = false;
			this.headerCellCity.Text = StringLookup.Get(21375);
			this.headerCellCity.TextAlignment = TextAlignment.MiddleLeft;
			this.headerCellCity.Weight = 0.2518891687657431D;
			// 
			// headerCellAmount
			// 
			this.headerCellAmount.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.headerCellAmount.Name = StringLookup.Get(12424);
			this.headerCellAmount.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.headerCellAmount.StylePriority.UseFont = false;
			this.headerCellAmount.StylePriority.UsePadding = false;
			this.headerCellAmount.StylePriority.UseTextAlignment = false;
			this.headerCellAmount.Text = StringLookup.Get(15317);
			this.headerCellAmount.TextAlignment = TextAlignment.MiddleRight;
			this.headerCellAmount.Weight = 0.2518891687657431D;
			// 
			// customerFooterBand
			// 
			this.customerFooterBand.Controls.AddRange(new XRControl[] {
				this.customerTotalLabel});
			this.customerFooterBand.HeightF = 28.125F;
			this.customerFooterBand.Name = StringLookup.Get(21404);
			// 
			// customerTotalLabel
			// 
			this.customerTotalLabel.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
			this.customerTotalLabel.LocationFloat = new PointFloat(497.75F, 0F);
			this.customerTotalLabel.Name = StringLookup.Get(7016);
			this.customerTotalLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.customerTotalLabel.SizeF = new SizeF(299.2498F, 23F);
			this.customerTotalLabel.StylePriority.UseFont = false;
			this.customerTotalLabel.StylePriority.UseTextAlignment = false;
			this.customerTotalLabel.Text = StringLookup.Get(21447);
			this.customerTotalLabel.TextAlignment = TextAlignment.MiddleRight;
			// 
			// startDateParameter
			// 
			this.startDateParameter.Name = StringLookup.Get(21492);
			this.startDateParameter.Type = typeof(bool);
			this.startDateParameter.ValueInfo = StringLookup.Get(10051);
			// 
			// endDateParameter
			// 
			this.endDateParameter.Name = StringLookup.Get(21539);
			// 
			// balanceField
			// 
			this.balanceField.DataMember = StringLookup.Get(21572);
			this.balanceField.Expression = StringLookup.Get(21585);
			this.balanceField.Name = StringLookup.Get(21789);
			// 
			// reportMonthParameter
			// 
			this.reportMonthParameter.Description = StringLookup.Get(2562);
			this.reportMonthParameter.Name = StringLookup.Get(2562);
			// 
			// reportYearParameter
			// 
			this.reportYearParameter.Description = StringLookup.Get(21818);
			this.reportYearParameter.Name = StringLookup.Get(21818);
			// 
			// regionParameter
			// 
			this.regionParameter.Description = StringLookup.Get(21843);
			this.regionParameter.Name = StringLookup.Get(21843);
			// 
			// languageParameter
			// 
			this.languageParameter.Description = StringLookup.Get(21864);
			this.languageParameter.Name = StringLookup.Get(21864);
			// 
			// monthHeaderBand
			// 
			this.monthHeaderBand.Controls.AddRange(new XRControl[] {
				this.letterDateLabel,
				this.agingTotalLabel,
				this.disclaimerLabel,
				this.summaryTable,
				this.groupLabel});
			this.monthHeaderBand.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(21889), XRColumnSortOrder.Ascending)});
			this.monthHeaderBand.HeightF = 159.3749F;
			this.monthHeaderBand.Level = 1;
			this.monthHeaderBand.Name = StringLookup.Get(21908);
			this.monthHeaderBand.SubBands.AddRange(new SubBand[] {
				this.detailSubBand,
				this.summarySubBand,
				this.footerSubBand,
				this.trailerSubBand});
			// 
			// letterDateLabel
			// 
			this.letterDateLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(21951))});
			this.letterDateLabel.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
			this.letterDateLabel.LocationFloat = new PointFloat(24.00185F, 64.91648F);
			this.letterDateLabel.Multiline = true;
			this.letterDateLabel.Name = StringLookup.Get(7262);
			this.letterDateLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.letterDateLabel.SizeF = new SizeF(316.3195F, 23.00001F);
			this.letterDateLabel.StylePriority.UseFont = false;
			// 
			// agingTotalLabel
			// 
			this.agingTotalLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(21980))});
			this.agingTotalLabel.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
			this.agingTotalLabel.LocationFloat = new PointFloat(24.00185F, 110.1387F);
			this.agingTotalLabel.Name = StringLookup.Get(7384);
			this.agingTotalLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.agingTotalLabel.SizeF = new SizeF(316.3195F, 22.22217F);
			this.agingTotalLabel.StylePriority.UseFont = false;
			// 
			// detailSubBand
			// 
			this.detailSubBand.Controls.AddRange(new XRControl[] {
				this.commentRichText});
			this.detailSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22027))});
			this.detailSubBand.HeightF = 317.0834F;
			this.detailSubBand.Name = StringLookup.Get(22098);
			// 
			// commentRichText
			// 
			this.commentRichText.Font = new DXFont(StringLookup.Get(10242), 9.75F);
			this.commentRichText.LocationFloat = new PointFloat(13.99997F, 0F);
			this.commentRichText.Name = StringLookup.Get(11948);
			this.commentRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
			this.commentRichText.SizeF = new SizeF(770.9916F, 317.0834F);
			// 
			// summarySubBand
			// 
			this.summarySubBand.Controls.AddRange(new XRControl[] {
				this.noticeRichText});
			this.summarySubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22141))});
			this.summarySubBand.HeightF = 390.625F;
			this.summarySubBand.Name = StringLookup.Get(22214);
			// 
			// noticeRichText
			// 
			this.noticeRichText.Font = new DXFont(StringLookup.Get(10242), 9.75F);
			this.noticeRichText.LocationFloat = new PointFloat(13.00421F, 0F);
			this.noticeRichText.Name = StringLookup.Get(11304);
			this.noticeRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
			this.noticeRichText.SizeF = new SizeF(770.9916F, 390.625F);
			// 
			// footerSubBand
			// 
			this.footerSubBand.Controls.AddRange(new XRControl[] {
				this.signOffRichText});
			this.footerSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22257))});
			this.footerSubBand.HeightF = 352.0833F;
			this.footerSubBand.Name = StringLookup.Get(22330);
			// 
			// signOffRichText
			// 
			this.signOffRichText.Font = new DXFont(StringLookup.Get(10242), 9.75F);
			this.signOffRichText.LocationFloat = new PointFloat(13.00414F, 0F);
			this.signOffRichText.Name = StringLookup.Get(10671);
			this.signOffRichText.SerializableRtfString = resources.GetString(StringLookup.Get(10694));
			this.signOffRichText.SizeF = new SizeF(770.9915F, 352.0833F);
			// 
			// trailerSubBand
			// 
			this.trailerSubBand.Controls.AddRange(new XRControl[] {
				this.trailerLabel,
				this.trailerNoteLabel});
			this.trailerSubBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(22371))});
			this.trailerSubBand.HeightF = 32.3611F;
			this.trailerSubBand.Name = StringLookup.Get(22464);
			// 
			// trailerLabel
			// 
			this.trailerLabel.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
			this.trailerLabel.LocationFloat = new PointFloat(0F, 0F);
			this.trailerLabel.Name = StringLookup.Get(6922);
			this.trailerLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.trailerLabel.SizeF = new SizeF(99.99998F, 16.66667F);
			this.trailerLabel.StylePriority.UseFont = false;
			this.trailerLabel.Text = StringLookup.Get(22497);
			// 
			// trailerNoteLabel
			// 
			this.trailerNoteLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(22514))});
			this.trailerNoteLabel.Font = new DXFont(StringLookup.Get(5930), 9.75F);
			this.trailerNoteLabel.LocationFloat = new PointFloat(0F, 16.66666F);
			this.trailerNoteLabel.Name = StringLookup.Get(6822);
			this.trailerNoteLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.trailerNoteLabel.SizeF = new SizeF(796.9998F, 15.69444F);
			this.trailerNoteLabel.StylePriority.UseFont = false;
			this.trailerNoteLabel.Text = StringLookup.Get(6822);
			// 
			// agingHeaderBand
			// 
			this.agingHeaderBand.Controls.AddRange(new XRControl[] {
				this.agingTable});
			this.agingHeaderBand.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(21889), XRColumnSortOrder.Ascending)});
			this.agingHeaderBand.HeightF = 38.3796F;
			this.agingHeaderBand.Name = StringLookup.Get(22547);
			this.agingHeaderBand.RepeatEveryPage = true;
			// 
			// agingTable
			// 
			this.agingTable.LocationFloat = new PointFloat(0F, 0F);
			this.agingTable.Name = StringLookup.Get(17984);
			this.agingTable.Rows.AddRange(new XRTableRow[] {
				this.agingRow});
			this.agingTable.SizeF = new SizeF(797.0001F, 38.3796F);
			// 
			// agingRow
			// 
			this.agingRow.BackColor = Color.FromArgb(189, 217, 247);
			this.agingRow.Cells.AddRange(new XRTableCell[] {
				this.agingCellBucket,
				this.agingCellCurrent,
				this.agingCell30Days,
				this.agingCell60Days,
				this.agingCell90Days,
				this.agingCellOver90});
			this.agingRow.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			this.agingRow.Name = StringLookup.Get(18406);
			this.agingRow.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
			this.agingRow.StylePriority.UseBackColor = false;
			this.agingRow.StylePriority.UseFont = false;
			this.agingRow.StylePriority.UsePadding = false;
			this.agingRow.StylePriority.UseTextAlignment = false;
			this.agingRow.TextAlignment = TextAlignment.MiddleLeft;
			this.agingRow.Weight = 1.5351841735839842D;
			// 
			// agingCellBucket
			// 
			this.agingCellBucket.Multiline = true;
			this.agingCellBucket.Name = StringLookup.Get(17609);
			this.agingCellBucket.Text = StringLookup.Get(22590);
			this.agingCellBucket.Weight = 1D;
			// 
			// agingCellCurrent
			// 
			this.agingCellCurrent.Name = StringLookup.Get(17702);
			this.agingCellCurrent.StylePriority.UseTextAlignment = false;
			this.agingCellCurrent.Text = StringLookup.Get(22635);
			this.agingCellCurrent.TextAlignment = TextAlignment.MiddleCenter;
			this.agingCellCurrent.Weight = 0.7402228369731332D;
			// 
			// agingCell30Days
			// 
			this.agingCell30Days.Name = StringLookup.Get(17729);
			this.agingCell30Days.Text = StringLookup.Get(22652);
			this.agingCell30Days.Weight = 1.8234014412878374D;
			// 
			// agingCell60Days
			// 
			this.agingCell60Days.Name = StringLookup.Get(18001);
			this.agingCell60Days.StylePriority.UseTextAlignment = false;
			this.agingCell60Days.Text = StringLookup.Get(22675);
			this.agingCell60Days.TextAlignment = TextAlignment.MiddleCenter;
			this.agingCell60Days.Weight = 0.5715557303222443D;
			// 
			// agingCell90Days
			// 
			this.agingCell90Days.Name = StringLookup.Get(22686);
			this.agingCell90Days.StylePriority.UseTextAlignment = false;
			this.agingCell90Days.Text = StringLookup.Get(22713);
			this.agingCell90Days.TextAlignment = TextAlignment.MiddleRight;
			this.agingCell90Days.Weight = 0.7267501070604448D;
			// 
			// agingCellOver90
			// 
			this.agingCellOver90.Name = StringLookup.Get(22734);
			this.agingCellOver90.StylePriority.UseTextAlignment = false;
			this.agingCellOver90.Text = StringLookup.Get(15317);
			this.agingCellOver90.TextAlignment = TextAlignment.MiddleRight;
			this.agingCellOver90.Weight = 0.8782927213294732D;
			// 
			// recipientParameter
			// 
			this.recipientParameter.Description = StringLookup.Get(12954);
			this.recipientParameter.Name = StringLookup.Get(2387);
			this.recipientParameter.ValueInfo = StringLookup.Get(2899);
			this.recipientParameter.Visible = false;
			// 
			// CollectionLetters
			// 
			this.Bands.AddRange(new Band[] {
				this.lineItemsBand,
				this.topMargin,
				this.bottomMargin,
				this.customerHeaderBand,
				this.nestedDetailReport,
				this.secondDetailReport,
				this.customerFooterBand,
				this.monthHeaderBand,
				this.agingHeaderBand});
			this.CalculatedFields.AddRange(new CalculatedField[] {
				this.balanceField});
			this.ComponentStorage.AddRange(new IComponent[] {
				this.customerDataSource});
			this.DataSource = this.customerDataSource;
			this.Margins = new DXMargins(27F, 26F, 25F, 56F);
			this.Parameters.AddRange(new Parameter[] {
				this.customerIdParameter,
				this.fromDateParameter,
				this.toDateParameter,
				this.agingFilterParameter,
				this.startDateParameter,
				this.endDateParameter,
				this.reportMonthParameter,
				this.reportYearParameter,
				this.regionParameter,
				this.languageParameter,
				this.recipientParameter});
			this.SnapGridSize = 6F;
			this.Version = StringLookup.Get(14244);
			this.BeforePrint += new BeforePrintEventHandler(this.HandleBeforeBandPrint);
			this.AfterPrint += new System.EventHandler(this.HandleDataLoaded);
			((ISupportInitialize)this.introRichText).EndInit();
			((ISupportInitialize)this.accountTable).EndInit();
			((ISupportInitialize)this.chargesTable).EndInit();
			((ISupportInitialize)this.customerDataSource).EndInit();
			((ISupportInitialize)this.summaryTable).EndInit();
			((ISupportInitialize)this.paymentTable).EndInit();
			((ISupportInitialize)this.balanceTable).EndInit();
			((ISupportInitialize)this.closingRichText).EndInit();
			((ISupportInitialize)this.headerTable).EndInit();
			((ISupportInitialize)this.commentRichText).EndInit();
			((ISupportInitialize)this.noticeRichText).EndInit();
			((ISupportInitialize)this.signOffRichText).EndInit();
			((ISupportInitialize)this.agingTable).EndInit();
			((ISupportInitialize)this).EndInit();
		}
	}
}
