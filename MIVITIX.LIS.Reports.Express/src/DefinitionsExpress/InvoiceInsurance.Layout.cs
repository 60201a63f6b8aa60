/*
 * Builds the report's bands, controls, parameters and calculated field in code, binds them to an
 * object data source typed as InvoiceInsuranceDTO, and attaches print event handlers.
 */
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Text;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
	public partial class InvoiceInsurance : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
	{
		/// <summary>
		/// BeginInit and EndInit bracket all the property setting, so the tables, rich text and
		/// data source apply their settings together at the end.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceInsurance));
			DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
			DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
			DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
			DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
			DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
			DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
			DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
			detailBand = new DevExpress.XtraReports.UI.DetailBand();
			topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
			invoiceNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
			invoiceTotalLabel = new DevExpress.XtraReports.UI.XRLabel();
			invoiceIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
			logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
			footerLabel = new DevExpress.XtraReports.UI.XRLabel();
			bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
			pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
			pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
			reportTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
			printDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
			companyNameParameter = new DevExpress.XtraReports.Parameters.Parameter();
			policyNumberParameter = new DevExpress.XtraReports.Parameters.Parameter();
			invoiceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			notesRichText = new DevExpress.XtraReports.UI.XRRichText();
			invoiceBarCode = new DevExpress.XtraReports.UI.XRBarCode();
			totalsTable = new DevExpress.XtraReports.UI.XRTable();
			totalsRow = new DevExpress.XtraReports.UI.XRTableRow();
			totalsCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			totalsCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			totalsCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			discountRow = new DevExpress.XtraReports.UI.XRTableRow();
			discountCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			discountCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			discountCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			taxRow = new DevExpress.XtraReports.UI.XRTableRow();
			taxCell = new DevExpress.XtraReports.UI.XRTableCell();
			groupHeaderLabel = new DevExpress.XtraReports.UI.XRLabel();
			insuranceDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			insuranceDetailBand = new DevExpress.XtraReports.UI.DetailBand();
			remarksTable = new DevExpress.XtraReports.UI.XRTable();
			remarksRow = new DevExpress.XtraReports.UI.XRTableRow();
			remarksCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			remarksLabel = new DevExpress.XtraReports.UI.XRLabel();
			remarksTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
			remarksValueCell = new DevExpress.XtraReports.UI.XRTableCell();
			remarksCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			remarksCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			remarksCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			remarksCell5 = new DevExpress.XtraReports.UI.XRTableCell();
			taxGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			adjustmentSubBand = new DevExpress.XtraReports.UI.SubBand();
			taxGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
			signatureLabel = new DevExpress.XtraReports.UI.XRLabel();
			premiumLabel = new DevExpress.XtraReports.UI.XRLabel();
			summaryGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			summaryGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
			dueDateLabel = new DevExpress.XtraReports.UI.XRLabel();
			summaryLabel = new DevExpress.XtraReports.UI.XRLabel();
			invoiceDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
			balanceLabel = new DevExpress.XtraReports.UI.XRLabel();
			feesTable = new DevExpress.XtraReports.UI.XRTable();
			feesHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
			feesHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
			feesRow = new DevExpress.XtraReports.UI.XRTableRow();
			feesCell = new DevExpress.XtraReports.UI.XRTableCell();
			claimsTable = new DevExpress.XtraReports.UI.XRTable();
			claimsHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
			claimsCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			signaturePictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
			summaryShapeTop = new DevExpress.XtraReports.UI.XRShape();
			claimsCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			watermarkPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
			balanceShape = new DevExpress.XtraReports.UI.XRShape();
			claimsCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			footerPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
			summaryShapeMiddle = new DevExpress.XtraReports.UI.XRShape();
			claimsCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			sealPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
			summaryShapeBottom = new DevExpress.XtraReports.UI.XRShape();
			claimsRow = new DevExpress.XtraReports.UI.XRTableRow();
			claimsRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			claimsRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentRow = new DevExpress.XtraReports.UI.XRTableRow();
			adjustmentCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			balanceRow = new DevExpress.XtraReports.UI.XRTableRow();
			balanceCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			balanceCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentTable = new DevExpress.XtraReports.UI.XRTable();
			adjustmentDetailRow = new DevExpress.XtraReports.UI.XRTableRow();
			adjustmentDetailCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentDetailCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentDetailCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentDetailCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentDetailCell5 = new DevExpress.XtraReports.UI.XRTableCell();
			adjustmentDetailCell6 = new DevExpress.XtraReports.UI.XRTableCell();
			coverageDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			coverageDetailBand = new DevExpress.XtraReports.UI.DetailBand();
			coverageTable = new DevExpress.XtraReports.UI.XRTable();
			coverageHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
			coverageCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			coverageCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			coverageCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			coverageCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			lineItemSubBand = new DevExpress.XtraReports.UI.SubBand();
			paymentLabel = new DevExpress.XtraReports.UI.XRLabel();
			premiumGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			premiumTable = new DevExpress.XtraReports.UI.XRTable();
			lineItemRow = new DevExpress.XtraReports.UI.XRTableRow();
			lineItemCell = new DevExpress.XtraReports.UI.XRTableCell();
			premiumRow = new DevExpress.XtraReports.UI.XRTableRow();
			premiumCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			premiumCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			premiumCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			premiumCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			invoiceGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
			invoiceFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
			statementDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
			accountNumberParameter = new DevExpress.XtraReports.Parameters.Parameter();
			amountDueField = new DevExpress.XtraReports.UI.CalculatedField();
			remarksGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			paymentGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			paymentSubBand = new DevExpress.XtraReports.UI.SubBand();
			invoiceNumberParameter = new DevExpress.XtraReports.Parameters.Parameter();
			termsRichText = new DevExpress.XtraReports.UI.XRRichText();
			((System.ComponentModel.ISupportInitialize)notesRichText).BeginInit();
			((System.ComponentModel.ISupportInitialize)totalsTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)remarksTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)invoiceDataSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)feesTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)claimsTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)adjustmentTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)coverageTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)premiumTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)termsRichText).BeginInit();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			// 
			// detailBand
			// 
			detailBand.HeightF = 0F;
			detailBand.Name = StringLookup.Get(5809);
			detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// topMarginBand
			// 
			topMarginBand.HeightF = 25F;
			topMarginBand.Name = StringLookup.Get(5822);
			topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// invoiceNumberLabel
			// 
			invoiceNumberLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
			invoiceNumberLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
			invoiceNumberLabel.ForeColor = System.Drawing.Color.SteelBlue;
			invoiceNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
			invoiceNumberLabel.Name = StringLookup.Get(5941);
			invoiceNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			invoiceNumberLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
			invoiceNumberLabel.StylePriority.UseFont = false;
			invoiceNumberLabel.StylePriority.UseForeColor = false;
			invoiceNumberLabel.StylePriority.UseTextAlignment = false;
			invoiceNumberLabel.Text = StringLookup.Get(5960);
			invoiceNumberLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// invoiceTotalLabel
			// 
			invoiceTotalLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
			invoiceTotalLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
			invoiceTotalLabel.ForeColor = System.Drawing.Color.SteelBlue;
			invoiceTotalLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 67.79166F);
			invoiceTotalLabel.Name = StringLookup.Get(6107);
			invoiceTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			invoiceTotalLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
			invoiceTotalLabel.StylePriority.UseFont = false;
			invoiceTotalLabel.StylePriority.UseForeColor = false;
			invoiceTotalLabel.StylePriority.UseTextAlignment = false;
			invoiceTotalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// invoiceIdParameter
			// 
			invoiceIdParameter.Description = StringLookup.Get(2347);
			invoiceIdParameter.Name = StringLookup.Get(2347);
			// 
			// logoPictureBox
			// 
			logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
			logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 17.75002F);
			logoPictureBox.Name = StringLookup.Get(6126);
			logoPictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
			logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
			logoPictureBox.StylePriority.UseBorders = false;
			// 
			// footerLabel
			// 
			footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
			footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
			footerLabel.Name = StringLookup.Get(6314);
			footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			footerLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
			footerLabel.StylePriority.UseFont = false;
			footerLabel.StylePriority.UseTextAlignment = false;
			footerLabel.Text = StringLookup.Get(19658);
			footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// bottomMarginBand
			// 
			bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				pageNumberInfo,
				pageCountInfo,
				reportTitleLabel});
			bottomMarginBand.HeightF = 56F;
			bottomMarginBand.Name = StringLookup.Get(6380);
			bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// pageNumberInfo
			// 
			pageNumberInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
			pageNumberInfo.Name = StringLookup.Get(6405);
			pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
			pageNumberInfo.StylePriority.UseFont = false;
			pageNumberInfo.StylePriority.UseTextAlignment = false;
			pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			pageNumberInfo.TextFormatString = StringLookup.Get(6428);
			// 
			// pageCountInfo
			// 
			pageCountInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
			pageCountInfo.Name = StringLookup.Get(6459);
			pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
			pageCountInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
			pageCountInfo.StylePriority.UseFont = false;
			pageCountInfo.StylePriority.UseTextAlignment = false;
			pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			pageCountInfo.TextFormatString = StringLookup.Get(6482);
			// 
			// reportTitleLabel
			// 
			reportTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
			reportTitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
			reportTitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
			reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
			reportTitleLabel.Name = StringLookup.Get(6572);
			reportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			reportTitleLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
			reportTitleLabel.StylePriority.UseBackColor = false;
			reportTitleLabel.StylePriority.UseFont = false;
			reportTitleLabel.StylePriority.UseForeColor = false;
			reportTitleLabel.StylePriority.UseTextAlignment = false;
			reportTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// printDateParameter
			// 
			printDateParameter.Description = StringLookup.Get(2380);
			printDateParameter.Name = StringLookup.Get(2380);
			// 
			// companyNameParameter
			// 
			companyNameParameter.Description = StringLookup.Get(2373);
			companyNameParameter.Name = StringLookup.Get(2373);
			// 
			// policyNumberParameter
			// 
			policyNumberParameter.Description = StringLookup.Get(2362);
			policyNumberParameter.Name = StringLookup.Get(2362);
			// 
			// invoiceGroupHeader
			// 
			invoiceGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				notesRichText,
				invoiceBarCode,
				footerLabel,
				invoiceNumberLabel,
				invoiceTotalLabel,
				logoPictureBox,
				totalsTable});
			invoiceGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			invoiceGroupHeader.HeightF = 145.8335F;
			invoiceGroupHeader.Level = 3;
			invoiceGroupHeader.Name = StringLookup.Get(19675);
			invoiceGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
			invoiceGroupHeader.RepeatEveryPage = true;
			// 
			// notesRichText
			// 
			notesRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
			notesRichText.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
			notesRichText.Name = StringLookup.Get(11394);
			notesRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
			notesRichText.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
			notesRichText.StylePriority.UseBorderColor = false;
			notesRichText.StylePriority.UseFont = false;
			// 
			// invoiceBarCode
			// 
			invoiceBarCode.AutoModule = true;
			invoiceBarCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
			invoiceBarCode.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
			invoiceBarCode.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
			invoiceBarCode.Name = StringLookup.Get(19745);
			invoiceBarCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
			invoiceBarCode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
			invoiceBarCode.StylePriority.UseFont = false;
			invoiceBarCode.StylePriority.UseTextAlignment = false;
			invoiceBarCode.Symbology = code128Generator1;
			invoiceBarCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			// 
			// totalsTable
			// 
			totalsTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
			totalsTable.Name = StringLookup.Get(11692);
			totalsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				totalsRow,
				discountRow,
				taxRow});
			totalsTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
			// 
			// totalsRow
			// 
			totalsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				totalsCell1,
				totalsCell2,
				totalsCell3});
			totalsRow.Name = StringLookup.Get(11855);
			totalsRow.Weight = 0.5416666030883789D;
			// 
			// totalsCell1
			// 
			totalsCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
			totalsCell1.Name = StringLookup.Get(12451);
			totalsCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			totalsCell1.StylePriority.UseFont = false;
			totalsCell1.StylePriority.UsePadding = false;
			totalsCell1.StylePriority.UseTextAlignment = false;
			totalsCell1.Text = StringLookup.Get(19766);
			totalsCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			totalsCell1.Weight = 1D;
			// 
			// totalsCell2
			// 
			totalsCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
			totalsCell2.Name = StringLookup.Get(12632);
			totalsCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			totalsCell2.StylePriority.UseFont = false;
			totalsCell2.StylePriority.UsePadding = false;
			totalsCell2.StylePriority.UseTextAlignment = false;
			totalsCell2.Text = StringLookup.Get(19789);
			totalsCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			totalsCell2.Weight = 1D;
			// 
			// totalsCell3
			// 
			totalsCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
			totalsCell3.Name = StringLookup.Get(12129);
			totalsCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			totalsCell3.StylePriority.UseFont = false;
			totalsCell3.StylePriority.UsePadding = false;
			totalsCell3.StylePriority.UseTextAlignment = false;
			totalsCell3.Text = StringLookup.Get(19812);
			totalsCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			totalsCell3.Weight = 1D;
			// 
			// discountRow
			// 
			discountRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				discountCell1,
				discountCell2,
				discountCell3});
			discountRow.Name = StringLookup.Get(11709);
			discountRow.Weight = 0.6805554580688475D;
			// 
			// discountCell1
			// 
			discountCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19831))});
			discountCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			discountCell1.Name = StringLookup.Get(12156);
			discountCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			discountCell1.StylePriority.UseFont = false;
			discountCell1.StylePriority.UsePadding = false;
			discountCell1.StylePriority.UseTextAlignment = false;
			discountCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			discountCell1.Weight = 1D;
			// 
			// discountCell2
			// 
			discountCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
			discountCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			discountCell2.Name = StringLookup.Get(12337);
			discountCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			discountCell2.StylePriority.UseFont = false;
			discountCell2.StylePriority.UsePadding = false;
			discountCell2.StylePriority.UseTextAlignment = false;
			discountCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			discountCell2.Weight = 1D;
			// 
			// discountCell3
			// 
			discountCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718)),
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(27168))});
			discountCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			discountCell3.Name = StringLookup.Get(16586);
			discountCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			discountCell3.StylePriority.UseFont = false;
			discountCell3.StylePriority.UsePadding = false;
			discountCell3.StylePriority.UseTextAlignment = false;
			discountCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			discountCell3.Weight = 1D;
			discountCell3.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(ApplyStatusWatermark);
			// 
			// taxRow
			// 
			taxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				taxCell});
			taxRow.Name = StringLookup.Get(12659);
			taxRow.Weight = 0.4305562591552736D;
			// 
			// taxCell
			// 
			taxCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 5F);
			taxCell.Name = StringLookup.Get(17102);
			taxCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			taxCell.StylePriority.UseFont = false;
			taxCell.StylePriority.UsePadding = false;
			taxCell.StylePriority.UseTextAlignment = false;
			taxCell.Text = StringLookup.Get(19893);
			taxCell.Weight = 3D;
			// 
			// groupHeaderLabel
			// 
			groupHeaderLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
			groupHeaderLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
			groupHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 15.67F);
			groupHeaderLabel.Name = StringLookup.Get(7142);
			groupHeaderLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			groupHeaderLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
			groupHeaderLabel.StylePriority.UseFont = false;
			// 
			// insuranceDetailReport
			// 
			insuranceDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				insuranceDetailBand,
				taxGroupHeader,
				taxGroupFooter,
				summaryGroupHeader,
				summaryGroupFooter});
			insuranceDetailReport.DataMember = StringLookup.Get(19942);
			insuranceDetailReport.DataSource = invoiceDataSource;
			insuranceDetailReport.Level = 0;
			insuranceDetailReport.Name = StringLookup.Get(8227);
			// 
			// insuranceDetailBand
			// 
			insuranceDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				remarksTable});
			insuranceDetailBand.HeightF = 26.00002F;
			insuranceDetailBand.Name = StringLookup.Get(8252);
			insuranceDetailBand.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(IncrementPageCounter);
			// 
			// remarksTable
			// 
			remarksTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			remarksTable.Name = StringLookup.Get(19965);
			remarksTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				remarksRow});
			remarksTable.SizeF = new System.Drawing.SizeF(796.9997F, 26.00002F);
			// 
			// remarksRow
			// 
			remarksRow.BackColor = System.Drawing.Color.Transparent;
			remarksRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				remarksCell1,
				remarksValueCell,
				remarksCell2,
				remarksCell3,
				remarksCell4,
				remarksCell5});
			remarksRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			remarksRow.Name = StringLookup.Get(18566);
			remarksRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
			remarksRow.StylePriority.UseBackColor = false;
			remarksRow.StylePriority.UseFont = false;
			remarksRow.StylePriority.UsePadding = false;
			remarksRow.StylePriority.UseTextAlignment = false;
			remarksRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			remarksRow.Weight = 1.0400009155273438D;
			// 
			// remarksCell1
			// 
			remarksCell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				remarksLabel,
				remarksTitleLabel});
			remarksCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
			remarksCell1.Multiline = true;
			remarksCell1.Name = StringLookup.Get(19982);
			remarksCell1.StylePriority.UseFont = false;
			remarksCell1.Weight = 1D;
			// 
			// remarksLabel
			// 
			remarksLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20009))});
			remarksLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
			remarksLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
			remarksLabel.Name = StringLookup.Get(7338);
			remarksLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			remarksLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
			remarksLabel.StylePriority.UseFont = false;
			remarksLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(CancelRepeatedPrint);
			// 
			// remarksTitleLabel
			// 
			remarksTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050))});
			remarksTitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			remarksTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			remarksTitleLabel.Name = StringLookup.Get(6778);
			remarksTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			remarksTitleLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
			remarksTitleLabel.StylePriority.UseFont = false;
			remarksTitleLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(CancelRepeatedPrint);
			// 
			// remarksValueCell
			// 
			remarksValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
			remarksValueCell.Name = StringLookup.Get(18225);
			remarksValueCell.StylePriority.UseTextAlignment = false;
			remarksValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			remarksValueCell.Weight = 0.7402228369731332D;
			// 
			// remarksCell2
			// 
			remarksCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
			remarksCell2.Name = StringLookup.Get(18512);
			remarksCell2.Weight = 1.8234014412878374D;
			// 
			// remarksCell3
			// 
			remarksCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
			remarksCell3.Name = StringLookup.Get(18431);
			remarksCell3.StylePriority.UseTextAlignment = false;
			remarksCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			remarksCell3.Weight = 0.5715557303222443D;
			// 
			// remarksCell4
			// 
			remarksCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
			remarksCell4.Name = StringLookup.Get(18485);
			remarksCell4.StylePriority.UseTextAlignment = false;
			remarksCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			remarksCell4.TextFormatString = StringLookup.Get(20142);
			remarksCell4.Weight = 0.7267501070604448D;
			// 
			// remarksCell5
			// 
			remarksCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
			remarksCell5.Name = StringLookup.Get(18591);
			remarksCell5.StylePriority.UseTextAlignment = false;
			remarksCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			remarksCell5.TextFormatString = StringLookup.Get(20142);
			remarksCell5.Weight = 0.8782927213294732D;
			// 
			// taxGroupHeader
			// 
			taxGroupHeader.Expanded = false;
			taxGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			taxGroupHeader.HeightF = 161.8055F;
			taxGroupHeader.Level = 2;
			taxGroupHeader.Name = StringLookup.Get(20191);
			taxGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
				adjustmentSubBand});
			// 
			// adjustmentSubBand
			// 
			adjustmentSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
			adjustmentSubBand.HeightF = 15.69444F;
			adjustmentSubBand.Name = StringLookup.Get(15148);
			// 
			// taxGroupFooter
			// 
			taxGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				signatureLabel,
				premiumLabel});
			taxGroupFooter.HeightF = 23.00001F;
			taxGroupFooter.Name = StringLookup.Get(20230);
			// 
			// signatureLabel
			// 
			signatureLabel.AutoWidth = true;
			signatureLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
			signatureLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
			signatureLabel.Name = StringLookup.Get(7614);
			signatureLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			signatureLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
			signatureLabel.StylePriority.UseFont = false;
			signatureLabel.StylePriority.UseTextAlignment = false;
			signatureLabel.Text = StringLookup.Get(20265);
			signatureLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// premiumLabel
			// 
			premiumLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
			premiumLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
			premiumLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
			premiumLabel.Name = StringLookup.Get(6654);
			premiumLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			premiumLabel.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
			premiumLabel.StylePriority.UseFont = false;
			premiumLabel.StylePriority.UseTextAlignment = false;
			xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
			premiumLabel.Summary = xrSummary1;
			premiumLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			premiumLabel.TextFormatString = StringLookup.Get(20142);
			// 
			// summaryGroupHeader
			// 
			summaryGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(20345), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			summaryGroupHeader.HeightF = 0F;
			summaryGroupHeader.Name = StringLookup.Get(20360);
			summaryGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(ResetPageCounter);
			// 
			// summaryGroupFooter
			// 
			summaryGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				dueDateLabel,
				summaryLabel});
			summaryGroupFooter.HeightF = 23F;
			summaryGroupFooter.Level = 1;
			summaryGroupFooter.Name = StringLookup.Get(20395);
			// 
			// dueDateLabel
			// 
			dueDateLabel.AutoWidth = true;
			dueDateLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
			dueDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
			dueDateLabel.Name = StringLookup.Get(7414);
			dueDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			dueDateLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
			dueDateLabel.StylePriority.UseFont = false;
			dueDateLabel.StylePriority.UseTextAlignment = false;
			dueDateLabel.Text = StringLookup.Get(20432);
			dueDateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// summaryLabel
			// 
			summaryLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
			summaryLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
			summaryLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
			summaryLabel.Name = StringLookup.Get(20487);
			summaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			summaryLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
			summaryLabel.StylePriority.UseFont = false;
			summaryLabel.StylePriority.UseTextAlignment = false;
			xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
			summaryLabel.Summary = xrSummary2;
			summaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			summaryLabel.TextFormatString = StringLookup.Get(20142);
			// 
			// invoiceDataSource
			// 
			invoiceDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.InvoiceInsuranceDTO);
			invoiceDataSource.Name = StringLookup.Get(10978);
			// 
			// balanceLabel
			// 
			balanceLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(29813))});
			balanceLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
			balanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 38.67F);
			balanceLabel.Multiline = true;
			balanceLabel.Name = StringLookup.Get(6710);
			balanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			balanceLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
			balanceLabel.StylePriority.UseFont = false;
			// 
			// feesTable
			// 
			feesTable.BorderColor = System.Drawing.Color.Silver;
			feesTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
			feesTable.BorderWidth = 0.5F;
			feesTable.LocationFloat = new DevExpress.Utils.PointFloat(431.5086F, 0F);
			feesTable.Name = StringLookup.Get(7650);
			feesTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				feesHeaderRow,
				feesRow,
				claimsRow,
				adjustmentRow,
				balanceRow});
			feesTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
			feesTable.StylePriority.UseBorderColor = false;
			feesTable.StylePriority.UseBorders = false;
			feesTable.StylePriority.UseBorderWidth = false;
			// 
			// feesHeaderRow
			// 
			feesHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				feesHeaderCell});
			feesHeaderRow.Name = StringLookup.Get(7667);
			feesHeaderRow.Weight = 0.6575344218122801D;
			// 
			// feesHeaderCell
			// 
			feesHeaderCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
			feesHeaderCell.Name = StringLookup.Get(7690);
			feesHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			feesHeaderCell.StylePriority.UseFont = false;
			feesHeaderCell.StylePriority.UsePadding = false;
			feesHeaderCell.StylePriority.UseTextAlignment = false;
			feesHeaderCell.Text = StringLookup.Get(20539);
			feesHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			feesHeaderCell.Weight = 2D;
			// 
			// feesRow
			// 
			feesRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				feesCell});
			feesRow.Name = StringLookup.Get(12364);
			feesRow.Weight = 1.4273971266929495D;
			// 
			// feesCell
			// 
			feesCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				claimsTable});
			feesCell.Name = StringLookup.Get(7762);
			feesCell.Weight = 2D;
			// 
			// claimsTable
			// 
			claimsTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
			claimsTable.Name = StringLookup.Get(17839);
			claimsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				claimsHeaderRow});
			claimsTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
			// 
			// claimsHeaderRow
			// 
			claimsHeaderRow.BorderColor = System.Drawing.Color.Transparent;
			claimsHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				claimsCell1,
				claimsCell2,
				claimsCell3,
				claimsCell4});
			claimsHeaderRow.Name = StringLookup.Get(18200);
			claimsHeaderRow.StylePriority.UseBorderColor = false;
			claimsHeaderRow.Weight = 1.546666023763119D;
			// 
			// claimsCell1
			// 
			claimsCell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				signaturePictureBox,
				summaryShapeTop});
			claimsCell1.Name = StringLookup.Get(7724);
			claimsCell1.Weight = 1D;
			// 
			// signaturePictureBox
			// 
			signaturePictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
			signaturePictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
			signaturePictureBox.Name = StringLookup.Get(20678);
			signaturePictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
			signaturePictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
			// 
			// summaryShapeTop
			// 
			summaryShapeTop.BorderWidth = 1F;
			summaryShapeTop.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
			summaryShapeTop.Name = StringLookup.Get(17337);
			summaryShapeTop.Shape = shapeRectangle1;
			summaryShapeTop.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
			summaryShapeTop.StylePriority.UseBorderWidth = false;
			// 
			// claimsCell2
			// 
			claimsCell2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				watermarkPictureBox,
				balanceShape});
			claimsCell2.Name = StringLookup.Get(7796);
			claimsCell2.Weight = 1D;
			// 
			// watermarkPictureBox
			// 
			watermarkPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20705)));
			watermarkPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 5.333324F);
			watermarkPictureBox.Name = StringLookup.Get(20756);
			watermarkPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
			watermarkPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
			// 
			// balanceShape
			// 
			balanceShape.BorderWidth = 1F;
			balanceShape.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
			balanceShape.Name = StringLookup.Get(16876);
			balanceShape.Shape = shapeRectangle2;
			balanceShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
			balanceShape.StylePriority.UseBorderWidth = false;
			// 
			// claimsCell3
			// 
			claimsCell3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				footerPictureBox,
				summaryShapeMiddle});
			claimsCell3.Name = StringLookup.Get(17487);
			claimsCell3.Weight = 1D;
			// 
			// footerPictureBox
			// 
			footerPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20783)));
			footerPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10.44067F, 5.333324F);
			footerPictureBox.Name = StringLookup.Get(20834);
			footerPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
			footerPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
			// 
			// summaryShapeMiddle
			// 
			summaryShapeMiddle.BorderWidth = 1F;
			summaryShapeMiddle.LocationFloat = new DevExpress.Utils.PointFloat(63.65155F, 11.99999F);
			summaryShapeMiddle.Name = StringLookup.Get(16848);
			summaryShapeMiddle.Shape = shapeRectangle3;
			summaryShapeMiddle.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
			summaryShapeMiddle.StylePriority.UseBorderWidth = false;
			// 
			// claimsCell4
			// 
			claimsCell4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				sealPictureBox,
				summaryShapeBottom});
			claimsCell4.Name = StringLookup.Get(17545);
			claimsCell4.Weight = 0.9852605256781558D;
			// 
			// sealPictureBox
			// 
			sealPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20861)));
			sealPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 5.333324F);
			sealPictureBox.Name = StringLookup.Get(20912);
			sealPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
			sealPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
			// 
			// summaryShapeBottom
			// 
			summaryShapeBottom.BorderWidth = 1F;
			summaryShapeBottom.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
			summaryShapeBottom.Name = StringLookup.Get(16831);
			summaryShapeBottom.Shape = shapeRectangle4;
			summaryShapeBottom.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
			summaryShapeBottom.StylePriority.UseBorderWidth = false;
			// 
			// claimsRow
			// 
			claimsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				claimsRowCell1,
				claimsRowCell2});
			claimsRow.Name = StringLookup.Get(12069);
			claimsRow.Weight = 0.9493143069913844D;
			// 
			// claimsRowCell1
			// 
			claimsRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
			claimsRowCell1.Name = StringLookup.Get(17129);
			claimsRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
			claimsRowCell1.StylePriority.UseFont = false;
			claimsRowCell1.StylePriority.UsePadding = false;
			claimsRowCell1.Text = StringLookup.Get(20939);
			claimsRowCell1.Weight = 1D;
			// 
			// claimsRowCell2
			// 
			claimsRowCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
			claimsRowCell2.Name = StringLookup.Get(17209);
			claimsRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
			claimsRowCell2.StylePriority.UseFont = false;
			claimsRowCell2.StylePriority.UsePadding = false;
			claimsRowCell2.Text = StringLookup.Get(20962);
			claimsRowCell2.Weight = 1D;
			// 
			// adjustmentRow
			// 
			adjustmentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				adjustmentCell1,
				adjustmentCell2});
			adjustmentRow.Name = StringLookup.Get(20991);
			adjustmentRow.Weight = 0.9771696386933757D;
			// 
			// adjustmentCell1
			// 
			adjustmentCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
			adjustmentCell1.Name = StringLookup.Get(17354);
			adjustmentCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
			adjustmentCell1.StylePriority.UseFont = false;
			adjustmentCell1.StylePriority.UsePadding = false;
			adjustmentCell1.Text = StringLookup.Get(21016);
			adjustmentCell1.Weight = 1D;
			// 
			// adjustmentCell2
			// 
			adjustmentCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
			adjustmentCell2.Name = StringLookup.Get(17381);
			adjustmentCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
			adjustmentCell2.StylePriority.UseFont = false;
			adjustmentCell2.StylePriority.UsePadding = false;
			adjustmentCell2.Text = StringLookup.Get(21035);
			adjustmentCell2.Weight = 1D;
			// 
			// balanceRow
			// 
			balanceRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				balanceCell1,
				balanceCell2});
			balanceRow.Name = StringLookup.Get(21054);
			balanceRow.Weight = 0.9885845058100102D;
			// 
			// balanceCell1
			// 
			balanceCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			balanceCell1.Name = StringLookup.Get(17408);
			balanceCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
			balanceCell1.StylePriority.UseFont = false;
			balanceCell1.StylePriority.UsePadding = false;
			balanceCell1.StylePriority.UseTextAlignment = false;
			balanceCell1.Text = StringLookup.Get(21079);
			balanceCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
			balanceCell1.Weight = 1D;
			// 
			// balanceCell2
			// 
			balanceCell2.Name = StringLookup.Get(17435);
			balanceCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
			balanceCell2.StylePriority.UsePadding = false;
			balanceCell2.Weight = 1D;
			// 
			// adjustmentTable
			// 
			adjustmentTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
			adjustmentTable.Name = StringLookup.Get(17984);
			adjustmentTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				adjustmentDetailRow});
			adjustmentTable.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
			// 
			// adjustmentDetailRow
			// 
			adjustmentDetailRow.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
			adjustmentDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				adjustmentDetailCell1,
				adjustmentDetailCell2,
				adjustmentDetailCell3,
				adjustmentDetailCell4,
				adjustmentDetailCell5,
				adjustmentDetailCell6});
			adjustmentDetailRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			adjustmentDetailRow.Name = StringLookup.Get(18406);
			adjustmentDetailRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
			adjustmentDetailRow.StylePriority.UseBackColor = false;
			adjustmentDetailRow.StylePriority.UseFont = false;
			adjustmentDetailRow.StylePriority.UsePadding = false;
			adjustmentDetailRow.StylePriority.UseTextAlignment = false;
			adjustmentDetailRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			adjustmentDetailRow.Weight = 1.5351841735839842D;
			// 
			// adjustmentDetailCell1
			// 
			adjustmentDetailCell1.Multiline = true;
			adjustmentDetailCell1.Name = StringLookup.Get(17609);
			adjustmentDetailCell1.Text = StringLookup.Get(22590);
			adjustmentDetailCell1.Weight = 1D;
			// 
			// adjustmentDetailCell2
			// 
			adjustmentDetailCell2.Name = StringLookup.Get(17702);
			adjustmentDetailCell2.StylePriority.UseTextAlignment = false;
			adjustmentDetailCell2.Text = StringLookup.Get(22635);
			adjustmentDetailCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			adjustmentDetailCell2.Weight = 0.7402228369731332D;
			// 
			// adjustmentDetailCell3
			// 
			adjustmentDetailCell3.Name = StringLookup.Get(17729);
			adjustmentDetailCell3.Text = StringLookup.Get(22652);
			adjustmentDetailCell3.Weight = 1.8234014412878374D;
			// 
			// adjustmentDetailCell4
			// 
			adjustmentDetailCell4.Name = StringLookup.Get(18001);
			adjustmentDetailCell4.StylePriority.UseTextAlignment = false;
			adjustmentDetailCell4.Text = StringLookup.Get(22675);
			adjustmentDetailCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			adjustmentDetailCell4.Weight = 0.5715557303222443D;
			// 
			// adjustmentDetailCell5
			// 
			adjustmentDetailCell5.Name = StringLookup.Get(22686);
			adjustmentDetailCell5.StylePriority.UseTextAlignment = false;
			adjustmentDetailCell5.Text = StringLookup.Get(22713);
			adjustmentDetailCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			adjustmentDetailCell5.Weight = 0.7267501070604448D;
			// 
			// adjustmentDetailCell6
			// 
			adjustmentDetailCell6.Name = StringLookup.Get(22734);
			adjustmentDetailCell6.StylePriority.UseTextAlignment = false;
			adjustmentDetailCell6.Text = StringLookup.Get(15317);
			adjustmentDetailCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			adjustmentDetailCell6.Weight = 0.8782927213294732D;
			// 
			// coverageDetailReport
			// 
			coverageDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				coverageDetailBand,
				premiumGroupHeader});
			coverageDetailReport.DataMember = StringLookup.Get(14412);
			coverageDetailReport.DataSource = invoiceDataSource;
			coverageDetailReport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
			coverageDetailReport.Level = 1;
			coverageDetailReport.Name = StringLookup.Get(9522);
			// 
			// coverageDetailBand
			// 
			coverageDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				coverageTable});
			coverageDetailBand.HeightF = 25F;
			coverageDetailBand.Name = StringLookup.Get(21209);
			coverageDetailBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
				lineItemSubBand});
			// 
			// coverageTable
			// 
			coverageTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			coverageTable.Name = StringLookup.Get(11484);
			coverageTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				coverageHeaderRow});
			coverageTable.SizeF = new System.Drawing.SizeF(797F, 25F);
			// 
			// coverageHeaderRow
			// 
			coverageHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				coverageCell1,
				coverageCell2,
				coverageCell3,
				coverageCell4});
			coverageHeaderRow.Name = StringLookup.Get(11160);
			coverageHeaderRow.Weight = 11.5D;
			// 
			// coverageCell1
			// 
			coverageCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
			coverageCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
			coverageCell1.Name = StringLookup.Get(8144);
			coverageCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			coverageCell1.StylePriority.UseFont = false;
			coverageCell1.StylePriority.UsePadding = false;
			coverageCell1.StylePriority.UseTextAlignment = false;
			coverageCell1.Text = StringLookup.Get(8144);
			coverageCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			coverageCell1.Weight = 0.2518891687657431D;
			// 
			// coverageCell2
			// 
			coverageCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
			coverageCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
			coverageCell2.Name = StringLookup.Get(11732);
			coverageCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			coverageCell2.StylePriority.UseFont = false;
			coverageCell2.StylePriority.UsePadding = false;
			coverageCell2.StylePriority.UseTextAlignment = false;
			coverageCell2.Text = StringLookup.Get(11732);
			coverageCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			coverageCell2.Weight = 0.2518891687657431D;
			// 
			// coverageCell3
			// 
			coverageCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
			coverageCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
			coverageCell3.Name = StringLookup.Get(11759);
			coverageCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			coverageCell3.StylePriority.UseFont = false;
			coverageCell3.StylePriority.UsePadding = false;
			coverageCell3.StylePriority.UseTextAlignment = false;
			coverageCell3.Text = StringLookup.Get(11759);
			coverageCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			coverageCell3.Weight = 0.2518891687657431D;
			// 
			// coverageCell4
			// 
			coverageCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
			coverageCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
			coverageCell4.Name = StringLookup.Get(11786);
			coverageCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			coverageCell4.StylePriority.UseFont = false;
			coverageCell4.StylePriority.UsePadding = false;
			coverageCell4.StylePriority.UseTextAlignment = false;
			coverageCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			coverageCell4.TextFormatString = StringLookup.Get(20142);
			coverageCell4.Weight = 0.2518891687657431D;
			// 
			// lineItemSubBand
			// 
			lineItemSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				paymentLabel});
			lineItemSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29836))});
			lineItemSubBand.HeightF = 12.99998F;
			lineItemSubBand.Name = StringLookup.Get(21244);
			// 
			// paymentLabel
			// 
			paymentLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(27887))});
			paymentLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
			paymentLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
			paymentLabel.Multiline = true;
			paymentLabel.Name = StringLookup.Get(27914);
			paymentLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			paymentLabel.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
			paymentLabel.StylePriority.UseFont = false;
			paymentLabel.Text = StringLookup.Get(7384);
			// 
			// premiumGroupHeader
			// 
			premiumGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				premiumTable});
			premiumGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21283), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			premiumGroupHeader.HeightF = 50F;
			premiumGroupHeader.Name = StringLookup.Get(21302);
			premiumGroupHeader.RepeatEveryPage = true;
			// 
			// premiumTable
			// 
			premiumTable.BackColor = System.Drawing.Color.Gainsboro;
			premiumTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			premiumTable.Name = StringLookup.Get(11838);
			premiumTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
				lineItemRow,
				premiumRow});
			premiumTable.SizeF = new System.Drawing.SizeF(797F, 50F);
			premiumTable.StylePriority.UseBackColor = false;
			// 
			// lineItemRow
			// 
			lineItemRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				lineItemCell});
			lineItemRow.Name = StringLookup.Get(7891);
			lineItemRow.Weight = 11.5D;
			// 
			// lineItemCell
			// 
			lineItemCell.BackColor = System.Drawing.Color.Transparent;
			lineItemCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
			lineItemCell.Name = StringLookup.Get(7830);
			lineItemCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			lineItemCell.StylePriority.UseBackColor = false;
			lineItemCell.StylePriority.UseFont = false;
			lineItemCell.StylePriority.UsePadding = false;
			lineItemCell.StylePriority.UseTextAlignment = false;
			lineItemCell.Text = StringLookup.Get(21329);
			lineItemCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			lineItemCell.Weight = 1.0075566750629723D;
			// 
			// premiumRow
			// 
			premiumRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
				premiumCell1,
				premiumCell2,
				premiumCell3,
				premiumCell4});
			premiumRow.Name = StringLookup.Get(11501);
			premiumRow.Weight = 11.5D;
			// 
			// premiumCell1
			// 
			premiumCell1.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
			premiumCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			premiumCell1.Name = StringLookup.Get(12719);
			premiumCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			premiumCell1.StylePriority.UseBackColor = false;
			premiumCell1.StylePriority.UseFont = false;
			premiumCell1.StylePriority.UsePadding = false;
			premiumCell1.StylePriority.UseTextAlignment = false;
			premiumCell1.Text = StringLookup.Get(15246);
			premiumCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			premiumCell1.Weight = 0.2518891687657431D;
			// 
			// premiumCell2
			// 
			premiumCell2.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
			premiumCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			premiumCell2.Name = StringLookup.Get(12746);
			premiumCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			premiumCell2.StylePriority.UseBackColor = false;
			premiumCell2.StylePriority.UseFont = false;
			premiumCell2.StylePriority.UsePadding = false;
			premiumCell2.StylePriority.UseTextAlignment = false;
			premiumCell2.Text = StringLookup.Get(21366);
			premiumCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			premiumCell2.Weight = 0.2518891687657431D;
			// 
			// premiumCell3
			// 
			premiumCell3.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
			premiumCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			premiumCell3.Name = StringLookup.Get(12927);
			premiumCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			premiumCell3.StylePriority.UseBackColor = false;
			premiumCell3.StylePriority.UseFont = false;
			premiumCell3.StylePriority.UsePadding = false;
			premiumCell3.StylePriority.UseTextAlignment = false;
			premiumCell3.Text = StringLookup.Get(21375);
			premiumCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			premiumCell3.Weight = 0.2518891687657431D;
			// 
			// premiumCell4
			// 
			premiumCell4.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
			premiumCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
			premiumCell4.Name = StringLookup.Get(12424);
			premiumCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			premiumCell4.StylePriority.UseBackColor = false;
			premiumCell4.StylePriority.UseFont = false;
			premiumCell4.StylePriority.UsePadding = false;
			premiumCell4.StylePriority.UseTextAlignment = false;
			premiumCell4.Text = StringLookup.Get(15317);
			premiumCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			premiumCell4.Weight = 0.2518891687657431D;
			// 
			// invoiceGroupFooter
			// 
			invoiceGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				invoiceFooterLabel});
			invoiceGroupFooter.HeightF = 28.125F;
			invoiceGroupFooter.Name = StringLookup.Get(21404);
			// 
			// invoiceFooterLabel
			// 
			invoiceFooterLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
			invoiceFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
			invoiceFooterLabel.Name = StringLookup.Get(7016);
			invoiceFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			invoiceFooterLabel.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
			invoiceFooterLabel.StylePriority.UseFont = false;
			invoiceFooterLabel.StylePriority.UseTextAlignment = false;
			invoiceFooterLabel.Text = StringLookup.Get(21447);
			invoiceFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// statementDateParameter
			// 
			statementDateParameter.Name = StringLookup.Get(21492);
			statementDateParameter.Type = typeof(bool);
			statementDateParameter.ValueInfo = StringLookup.Get(10051);
			// 
			// accountNumberParameter
			// 
			accountNumberParameter.Name = StringLookup.Get(21539);
			// 
			// amountDueField
			// 
			amountDueField.DataMember = StringLookup.Get(14412);
			amountDueField.Expression = StringLookup.Get(27933);
			amountDueField.Name = StringLookup.Get(27966);
			// 
			// remarksGroupHeader
			// 
			remarksGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				adjustmentTable});
			remarksGroupHeader.HeightF = 38.3796F;
			remarksGroupHeader.Level = 1;
			remarksGroupHeader.Name = StringLookup.Get(29929);
			// 
			// paymentGroupHeader
			// 
			paymentGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				balanceLabel,
				groupHeaderLabel,
				feesTable});
			paymentGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			paymentGroupHeader.HeightF = 158.3328F;
			paymentGroupHeader.Level = 2;
			paymentGroupHeader.Name = StringLookup.Get(7313);
			paymentGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
				paymentSubBand});
			// 
			// paymentSubBand
			// 
			paymentSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				termsRichText});
			paymentSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29970))});
			paymentSubBand.HeightF = 20.917F;
			paymentSubBand.Name = StringLookup.Get(7570);
			// 
			// invoiceNumberParameter
			// 
			invoiceNumberParameter.Description = StringLookup.Get(12954);
			invoiceNumberParameter.Name = StringLookup.Get(2387);
			invoiceNumberParameter.ValueInfo = StringLookup.Get(2899);
			invoiceNumberParameter.Visible = false;
			// 
			// termsRichText
			// 
			termsRichText.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
				new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
			termsRichText.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
			termsRichText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			termsRichText.Name = StringLookup.Get(11948);
			termsRichText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
			termsRichText.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
			termsRichText.SizeF = new System.Drawing.SizeF(797.0005F, 20F);
			termsRichText.StylePriority.UseFont = false;
			// 
			// InvoiceInsurance
			// 
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				detailBand,
				topMarginBand,
				bottomMarginBand,
				invoiceGroupHeader,
				insuranceDetailReport,
				coverageDetailReport,
				invoiceGroupFooter,
				remarksGroupHeader,
				paymentGroupHeader});
			CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
				amountDueField});
			ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
				invoiceDataSource});
			DataSource = invoiceDataSource;
			Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
			Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
				invoiceIdParameter,
				companyNameParameter,
				policyNumberParameter,
				printDateParameter,
				statementDateParameter,
				accountNumberParameter,
				invoiceNumberParameter});
			SnapGridSize = 6F;
			Version = StringLookup.Get(19566);
			AfterPrint += new System.EventHandler(ApplyWatermarks);
			((System.ComponentModel.ISupportInitialize)notesRichText).EndInit();
			((System.ComponentModel.ISupportInitialize)totalsTable).EndInit();
			((System.ComponentModel.ISupportInitialize)remarksTable).EndInit();
			((System.ComponentModel.ISupportInitialize)invoiceDataSource).EndInit();
			((System.ComponentModel.ISupportInitialize)feesTable).EndInit();
			((System.ComponentModel.ISupportInitialize)claimsTable).EndInit();
			((System.ComponentModel.ISupportInitialize)adjustmentTable).EndInit();
			((System.ComponentModel.ISupportInitialize)coverageTable).EndInit();
			((System.ComponentModel.ISupportInitialize)premiumTable).EndInit();
			((System.ComponentModel.ISupportInitialize)termsRichText).EndInit();
			((System.ComponentModel.ISupportInitialize)this).EndInit();
		}
	}
}
