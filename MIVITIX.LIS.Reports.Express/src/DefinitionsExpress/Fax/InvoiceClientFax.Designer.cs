using Aoe;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    /// <summary>
    /// Fax invoice for client
    /// </summary>
    public partial class InvoiceClientFax: DevExpress.XtraReports.UI.XtraReport, ILogoSettable {
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(InvoiceClientFax));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1=new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraReports.UI.XRSummary xrSummary1=new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2=new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3=new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1=new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2=new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3=new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4=new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.reportTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.clientIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.pageNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.printDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceStatusParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.invoiceDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.invoiceTotalParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.clientGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.summaryNoteLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.termsRichText = new DevExpress.XtraReports.UI.XRRichText();
            this.barcode = new DevExpress.XtraReports.UI.XRBarCode();
            this.totalsTable = new DevExpress.XtraReports.UI.XRTable();
            this.totalsRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsExtraCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.balanceLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceExtraCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.paymentCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportParameterTwo = new DevExpress.XtraReports.Parameters.Parameter();
            this.clientNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.clientAddressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lineItemsDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.lineItemsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.customerTable = new DevExpress.XtraReports.UI.XRTable();
            this.customerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.customerCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerTaxIdLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerPhoneLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerEmailLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerAddressCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerCityCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerPostcodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerCountryCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.customerContactCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineItemsGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.companyAddressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lineItemsTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.summaryGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.companyNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bankDetailsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.pageFooterGroup = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.companyContactLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.termsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.notesGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.summaryGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.invoiceDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.notesTable = new DevExpress.XtraReports.UI.XRTable();
            this.notesRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.notesCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondNotesRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.secondNotesCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressTable = new DevExpress.XtraReports.UI.XRTable();
            this.addressRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.addressLine1Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.headerShape = new DevExpress.XtraReports.UI.XRShape();
            this.addressLine2Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.signaturePictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.footerShape = new DevExpress.XtraReports.UI.XRShape();
            this.addressLine3Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.stampPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.totalsShape = new DevExpress.XtraReports.UI.XRShape();
            this.addressLine4Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.qrPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.paymentShape = new DevExpress.XtraReports.UI.XRShape();
            this.contactRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.contactLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.contactValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.vatRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.vatLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.vatValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.dueDateRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.dueDateLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.dueDateValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsTable = new DevExpress.XtraReports.UI.XRTable();
            this.itemsRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.itemCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemDescriptionCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemQuantityCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemUnitPriceCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemDiscountCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemTaxCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemAmountCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxSummaryDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.taxSummaryDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.taxSummaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.taxSummaryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxRateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxBaseCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxAmountCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.summaryValueLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lineItemsGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.lineItemsHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            this.itemsNoteRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.itemsNoteCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineItemsHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.descriptionHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.quantityHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.unitPriceHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.amountHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.itemsTotalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportParameterOne = new DevExpress.XtraReports.Parameters.Parameter();
            this.amountInWordsField = new DevExpress.XtraReports.UI.CalculatedField();
            this.invoiceHeaderGroup = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.summaryTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.headerSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.customerGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.reportParameterThree = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameterFour = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.termsRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxSummaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineItemsHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.Expanded = false;
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = "Detail";
            this.detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.HeightF = 25F;
            this.topMarginBand.Name = "TopMarginExpress";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // reportTitleLabel
            // 
            this.reportTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[ClientDetailAddress] > \'\'")});
            this.reportTitleLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.reportTitleLabel.ForeColor = System.Drawing.Color.Black;
            this.reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 91.79166F);
            this.reportTitleLabel.Name = "lblDeliveryAddress";
            this.reportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.reportTitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.reportTitleLabel.StylePriority.UseFont = false;
            this.reportTitleLabel.StylePriority.UseForeColor = false;
            this.reportTitleLabel.StylePriority.UseTextAlignment = false;
            this.reportTitleLabel.Text = "lblDeliveryAddress";
            this.reportTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // invoiceNumberLabel
            // 
            this.invoiceNumberLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LaboratoryName]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[ClientDetailAddress] > \'\'")});
            this.invoiceNumberLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.invoiceNumberLabel.ForeColor = System.Drawing.Color.Black;
            this.invoiceNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
            this.invoiceNumberLabel.Name = "lblDeliveryLocationName";
            this.invoiceNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceNumberLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.invoiceNumberLabel.StylePriority.UseFont = false;
            this.invoiceNumberLabel.StylePriority.UseForeColor = false;
            this.invoiceNumberLabel.StylePriority.UseTextAlignment = false;
            this.invoiceNumberLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // clientIdParameter
            // 
            this.clientIdParameter.Description = "MessageHeaderFilter";
            this.clientIdParameter.Name = "MessageHeaderFilter";
            // 
            // pageNumberLabel
            // 
            this.pageNumberLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 18F);
            this.pageNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.pageNumberLabel.Name = "lblHeader";
            this.pageNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.pageNumberLabel.StylePriority.UseFont = false;
            this.pageNumberLabel.StylePriority.UseTextAlignment = false;
            this.pageNumberLabel.Text = "Invoice";
            this.pageNumberLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.pageNumberLabel.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.HandlePrintOnPage);
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageInfo,
            this.pageCountInfo,
            this.printDateLabel});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = "BottomMarginExpress";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfo
            // 
            this.pageInfo.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.pageInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageInfo.Name = "lblPageCount";
            this.pageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageInfo.StylePriority.UseFont = false;
            this.pageInfo.StylePriority.UseTextAlignment = false;
            this.pageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfo.TextFormatString = "Page {0} of {1}";
            // 
            // pageCountInfo
            // 
            this.pageCountInfo.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageCountInfo.Name = "xrPageInfo2";
            this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageCountInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageCountInfo.StylePriority.UseFont = false;
            this.pageCountInfo.StylePriority.UseTextAlignment = false;
            this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageCountInfo.TextFormatString = "Printed {0:G}";
            // 
            // printDateLabel
            // 
            this.printDateLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "\'This estimate was created and sent through the laboratory express system \' + " +
                        "[StationUsernameFooterFilter]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.GetString(13502), "\'This estimate was created and sent through the laboratory express system \' + " +
                        "[StationUsernameFooterFilter]")});
            this.printDateLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7F);
            this.printDateLabel.ForeColor = System.Drawing.Color.Black;
            this.printDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.printDateLabel.Name = "lblStationUsername";
            this.printDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.printDateLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.printDateLabel.StylePriority.UseBackColor = false;
            this.printDateLabel.StylePriority.UseFont = false;
            this.printDateLabel.StylePriority.UseForeColor = false;
            this.printDateLabel.StylePriority.UseTextAlignment = false;
            this.printDateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // invoiceStatusParameter
            // 
            this.invoiceStatusParameter.Description = "StationUsernameFooterFilter";
            this.invoiceStatusParameter.Name = "StationUsernameFooterFilter";
            // 
            // invoiceDateParameter
            // 
            this.invoiceDateParameter.Description = "StationNameFilter";
            this.invoiceDateParameter.Name = "StationNameFilter";
            // 
            // invoiceTotalParameter
            // 
            this.invoiceTotalParameter.Description = "MessageDateFilter";
            this.invoiceTotalParameter.Name = "MessageDateFilter";
            // 
            // clientGroupHeader
            // 
            this.clientGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryNoteLabel,
            this.termsRichText,
            this.barcode,
            this.pageNumberLabel,
            this.reportTitleLabel,
            this.invoiceNumberLabel,
            this.totalsTable});
            this.clientGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Address", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.clientGroupHeader.HeightF = 148.9584F;
            this.clientGroupHeader.Level = 3;
            this.clientGroupHeader.Name = "grbInvoice";
            this.clientGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.clientGroupHeader.RepeatEveryPage = true;
            this.clientGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.HandleDetailBeforePrint);
            // 
            // summaryNoteLabel
            // 
            this.summaryNoteLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "LoginDetails"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[ClientDetailAddress] > \'\'")});
            this.summaryNoteLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryNoteLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 10.00001F);
            this.summaryNoteLabel.Multiline = true;
            this.summaryNoteLabel.Name = "lblLoginDetails";
            this.summaryNoteLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryNoteLabel.SizeF = new System.Drawing.SizeF(347.3056F, 69.79166F);
            this.summaryNoteLabel.StylePriority.UseFont = false;
            this.summaryNoteLabel.StylePriority.UseTextAlignment = false;
            this.summaryNoteLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // termsRichText
            // 
            this.termsRichText.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.termsRichText.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
            this.termsRichText.Name = "richTextBox1";
            this.termsRichText.SerializableRtfString = resources.GetString("richTextBox1.SerializableRtfString");
            this.termsRichText.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.termsRichText.StylePriority.UseBorderColor = false;
            this.termsRichText.StylePriority.UseFont = false;
            // 
            // barcode
            // 
            this.barcode.AutoModule = true;
            this.barcode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ReportIdentity]")});
            this.barcode.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barcode.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.barcode.Name = "barCode1";
            this.barcode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barcode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barcode.StylePriority.UseFont = false;
            this.barcode.StylePriority.UseTextAlignment = false;
            this.barcode.Symbology = code128Generator1;
            this.barcode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // totalsTable
            // 
            this.totalsTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.totalsTable.Name = "tblInvoiceDetails";
            this.totalsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.totalsRow,
            this.balanceRow,
            this.paymentRow});
            this.totalsTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // totalsRow
            // 
            this.totalsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsLabelCell,
            this.totalsValueCell,
            this.totalsExtraCell});
            this.totalsRow.Name = "xrTableRow1";
            this.totalsRow.Weight = 0.54166660308837891D;
            // 
            // totalsLabelCell
            // 
            this.totalsLabelCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.totalsLabelCell.Name = "tblCellTitleName";
            this.totalsLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalsLabelCell.StylePriority.UseFont = false;
            this.totalsLabelCell.StylePriority.UsePadding = false;
            this.totalsLabelCell.StylePriority.UseTextAlignment = false;
            this.totalsLabelCell.Text = "Invoice Number";
            this.totalsLabelCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.totalsLabelCell.Weight = 1D;
            // 
            // totalsValueCell
            // 
            this.totalsValueCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.totalsValueCell.Name = "tblCellTitleNumber";
            this.totalsValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalsValueCell.StylePriority.UseFont = false;
            this.totalsValueCell.StylePriority.UsePadding = false;
            this.totalsValueCell.StylePriority.UseTextAlignment = false;
            this.totalsValueCell.Text = "Client Account Number";
            this.totalsValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.totalsValueCell.Weight = 1D;
            // 
            // totalsExtraCell
            // 
            this.totalsExtraCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.totalsExtraCell.Name = "tblCellTitleDate";
            this.totalsExtraCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalsExtraCell.StylePriority.UseFont = false;
            this.totalsExtraCell.StylePriority.UsePadding = false;
            this.totalsExtraCell.StylePriority.UseTextAlignment = false;
            this.totalsExtraCell.Text = "Invoice Date";
            this.totalsExtraCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.totalsExtraCell.Weight = 1D;
            // 
            // balanceRow
            // 
            this.balanceRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.balanceLabelCell,
            this.balanceValueCell,
            this.balanceExtraCell});
            this.balanceRow.Name = "xrTableRow2";
            this.balanceRow.Weight = 0.6805554580688475D;
            // 
            // balanceLabelCell
            // 
            this.balanceLabelCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AccountInvoiceNumber]")});
            this.balanceLabelCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.balanceLabelCell.Name = "tblCellInvoiceDetailName";
            this.balanceLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.balanceLabelCell.StylePriority.UseFont = false;
            this.balanceLabelCell.StylePriority.UsePadding = false;
            this.balanceLabelCell.StylePriority.UseTextAlignment = false;
            this.balanceLabelCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.balanceLabelCell.Weight = 1D;
            // 
            // balanceValueCell
            // 
            this.balanceValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClientAccountNumber]")});
            this.balanceValueCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.balanceValueCell.Name = "tblCellInvoiceDetailNumber";
            this.balanceValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.balanceValueCell.StylePriority.UseFont = false;
            this.balanceValueCell.StylePriority.UsePadding = false;
            this.balanceValueCell.StylePriority.UseTextAlignment = false;
            this.balanceValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.balanceValueCell.Weight = 1D;
            // 
            // balanceExtraCell
            // 
            this.balanceExtraCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ReportIdentity]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.GetString(27161), StringLookup.GetString(27168))});
            this.balanceExtraCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.balanceExtraCell.Name = "tblCellInvoiceDetailDate";
            this.balanceExtraCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.balanceExtraCell.StylePriority.UseFont = false;
            this.balanceExtraCell.StylePriority.UsePadding = false;
            this.balanceExtraCell.StylePriority.UseTextAlignment = false;
            this.balanceExtraCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.balanceExtraCell.Weight = 1D;
            this.balanceExtraCell.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.AddStatusWatermark);
            // 
            // paymentRow
            // 
            this.paymentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.paymentCell});
            this.paymentRow.Name = "xrTableRow3";
            this.paymentRow.Weight = 0.4305562591552736D;
            // 
            // paymentCell
            // 
            this.paymentCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 5F);
            this.paymentCell.Name = "tblCellInvoiceDetailBarcode";
            this.paymentCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.paymentCell.StylePriority.UseFont = false;
            this.paymentCell.StylePriority.UsePadding = false;
            this.paymentCell.StylePriority.UseTextAlignment = false;
            this.paymentCell.Text = " ";
            this.paymentCell.Weight = 3D;
            // 
            // reportParameterTwo
            // 
            this.reportParameterTwo.Name = "ClientDetailContactPerson";
            // 
            // clientNameLabel
            // 
            this.clientNameLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClientDetailAddress]")});
            this.clientNameLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.clientNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25F, 15.67F);
            this.clientNameLabel.Name = "lblClientAddress";
            this.clientNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.clientNameLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.clientNameLabel.StylePriority.UseFont = false;
            this.clientNameLabel.Text = "lblClientAddress";
            // 
            // clientAddressLabel
            // 
            this.clientAddressLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClientName]")});
            this.clientAddressLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.clientAddressLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.clientAddressLabel.Name = "lblClientName";
            this.clientAddressLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.clientAddressLabel.SizeF = new System.Drawing.SizeF(796.9998F, 15.69444F);
            this.clientAddressLabel.StylePriority.UseFont = false;
            this.clientAddressLabel.Text = "lblClientName";
            // 
            // lineItemsDetailReport
            // 
            this.lineItemsDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.lineItemsDetail,
            this.lineItemsGroupFooter,
            this.summaryGroupFooter,
            this.pageFooterGroup,
            this.invoiceGroupHeader,
            this.notesGroupHeader,
            this.summaryGroupHeader});
            this.lineItemsDetailReport.DataMember = "InvoiceClientDTO.Details";
            this.lineItemsDetailReport.DataSource = this.invoiceDataSource;
            this.lineItemsDetailReport.Level = 0;
            this.lineItemsDetailReport.Name = "DetailReport";
            // 
            // lineItemsDetail
            // 
            this.lineItemsDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.customerTable});
            this.lineItemsDetail.HeightF = 26.00002F;
            this.lineItemsDetail.Name = "Detail1";
            this.lineItemsDetail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPageCounter);
            // 
            // customerTable
            // 
            this.customerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.customerTable.Name = "table1";
            this.customerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.customerRow});
            this.customerTable.SizeF = new System.Drawing.SizeF(796.9998F, 26.00002F);
            // 
            // customerRow
            // 
            this.customerRow.BackColor = System.Drawing.Color.Transparent;
            this.customerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.customerCell,
            this.customerCodeCell,
            this.customerAddressCell,
            this.customerCityCell,
            this.customerPostcodeCell,
            this.customerCountryCell,
            this.customerContactCell});
            this.customerRow.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.customerRow.Name = "TableRow";
            this.customerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.customerRow.StylePriority.UseBackColor = false;
            this.customerRow.StylePriority.UseFont = false;
            this.customerRow.StylePriority.UsePadding = false;
            this.customerRow.StylePriority.UseTextAlignment = false;
            this.customerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.customerRow.Weight = 1.0400009155273438D;
            // 
            // customerCell
            // 
            this.customerCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.customerNameLabel,
            this.customerTaxIdLabel});
            this.customerCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.customerCell.Multiline = true;
            this.customerCell.Name = "tblCellTestName";
            this.customerCell.StylePriority.UseFont = false;
            this.customerCell.Weight = 1D;
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AccountInvoiceNumber]")});
            this.customerNameLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.customerNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.6296F);
            this.customerNameLabel.Name = "lblOrderNumber";
            this.customerNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerNameLabel.SizeF = new System.Drawing.SizeF(113.8571F, 18F);
            this.customerNameLabel.StylePriority.UseFont = false;
            this.customerNameLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExtraPages);
            // 
            // customerTaxIdLabel
            // 
            this.customerTaxIdLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[OrderName]")});
            this.customerTaxIdLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.customerTaxIdLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.customerTaxIdLabel.Name = "lblTestName";
            this.customerTaxIdLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerTaxIdLabel.SizeF = new System.Drawing.SizeF(113.8571F, 18F);
            this.customerTaxIdLabel.StylePriority.UseFont = false;
            this.customerTaxIdLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExtraPages);
            // 
            // customerCodeCell
            // 
            this.customerCodeCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.customerPhoneLabel,
            this.customerEmailLabel});
            this.customerCodeCell.Name = "tblCellInnerFee";
            this.customerCodeCell.Weight = 1.2597771630268668D;
            // 
            // customerPhoneLabel
            // 
            this.customerPhoneLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Discount] < 100 ,[OriginalItemFee],\'\')")});
            this.customerPhoneLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.customerPhoneLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.customerPhoneLabel.Name = "lblTestFee";
            this.customerPhoneLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerPhoneLabel.SizeF = new System.Drawing.SizeF(143.4346F, 18.00001F);
            this.customerPhoneLabel.StylePriority.UseFont = false;
            this.customerPhoneLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExtraPages);
            // 
            // customerEmailLabel
            // 
            this.customerEmailLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Discount] < 100 ,[OriginalItemFeeTotal],\'\')")});
            this.customerEmailLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.customerEmailLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.31481F);
            this.customerEmailLabel.Name = "lblTestFeeTotal";
            this.customerEmailLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerEmailLabel.SizeF = new System.Drawing.SizeF(143.4346F, 18.00001F);
            this.customerEmailLabel.StylePriority.UseFont = false;
            this.customerEmailLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExtraPages);
            // 
            // customerAddressCell
            // 
            this.customerAddressCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Discount]  = 100 ,[OriginalItemFee],\'\')")});
            this.customerAddressCell.Name = "tblCellTestFee";
            this.customerAddressCell.StylePriority.UseTextAlignment = false;
            this.customerAddressCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.customerAddressCell.Weight = 0.7402228369731332D;
            // 
            // customerCityCell
            // 
            this.customerCityCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Discount]  = 100  ,[OriginalItemFeeTotal],\'\')")});
            this.customerCityCell.Name = "tblCellTestFeeTotal";
            this.customerCityCell.Weight = 1.8234014412878374D;
            // 
            // customerPostcodeCell
            // 
            this.customerPostcodeCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Discount] < 100 ,[Discount],\'\')")});
            this.customerPostcodeCell.Name = "tblCellTestCode";
            this.customerPostcodeCell.StylePriority.UseTextAlignment = false;
            this.customerPostcodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.customerPostcodeCell.Weight = 0.5715557303222443D;
            // 
            // customerCountryCell
            // 
            this.customerCountryCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Discount] < 100 ,[Discount],\'\')")});
            this.customerCountryCell.Name = "tblCellTestQty";
            this.customerCountryCell.StylePriority.UseTextAlignment = false;
            this.customerCountryCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.customerCountryCell.TextFormatString = "{0:0.00}%";
            this.customerCountryCell.Weight = 0.7267501070604448D;
            // 
            // customerContactCell
            // 
            this.customerContactCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.GetString(20161))});
            this.customerContactCell.Name = "tblCellAmount";
            this.customerContactCell.StylePriority.UseTextAlignment = false;
            this.customerContactCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.customerContactCell.TextFormatString = "{0:0.00}%";
            this.customerContactCell.Weight = 0.8782927213294732D;
            // 
            // lineItemsGroupFooter
            // 
            this.lineItemsGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.companyAddressLabel,
            this.lineItemsTitleLabel});
            this.lineItemsGroupFooter.HeightF = 23.00001F;
            this.lineItemsGroupFooter.Name = "GroupFooterExpress";
            // 
            // companyAddressLabel
            // 
            this.companyAddressLabel.AutoWidth = true;
            this.companyAddressLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.companyAddressLabel.LocationFloat = new DevExpress.Utils.PointFloat(398.5F, 1.589457E-05F);
            this.companyAddressLabel.Name = "xrLabel7";
            this.companyAddressLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.companyAddressLabel.SizeF = new System.Drawing.SizeF(343.6341F, 22.99999F);
            this.companyAddressLabel.StylePriority.UseFont = false;
            this.companyAddressLabel.StylePriority.UseTextAlignment = false;
            this.companyAddressLabel.Text = "Invoice Total";
            this.companyAddressLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lineItemsTitleLabel
            // 
            this.lineItemsTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LGD_NetAmount]")});
            this.lineItemsTitleLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lineItemsTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.lineItemsTitleLabel.Name = "xrLabel5";
            this.lineItemsTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineItemsTitleLabel.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.lineItemsTitleLabel.StylePriority.UseFont = false;
            this.lineItemsTitleLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.lineItemsTitleLabel.Summary = xrSummary1;
            this.lineItemsTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lineItemsTitleLabel.TextFormatString = "{0:0.00}";
            // 
            // summaryGroupFooter
            // 
            this.summaryGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.companyNameLabel,
            this.bankDetailsLabel});
            this.summaryGroupFooter.HeightF = 23.79163F;
            this.summaryGroupFooter.Level = 1;
            this.summaryGroupFooter.Name = "GroupFooter2";
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.AutoWidth = true;
            this.companyNameLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.companyNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(128.7083F, 0F);
            this.companyNameLabel.Name = "xrLabel12";
            this.companyNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.companyNameLabel.SizeF = new System.Drawing.SizeF(613.9675F, 22.99999F);
            this.companyNameLabel.StylePriority.UseFont = false;
            this.companyNameLabel.StylePriority.UseTextAlignment = false;
            this.companyNameLabel.Text = "Fax Sending Center";
            this.companyNameLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // bankDetailsLabel
            // 
            this.bankDetailsLabel.AutoWidth = true;
            this.bankDetailsLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LGD_NetAmount]")});
            this.bankDetailsLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.bankDetailsLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.bankDetailsLabel.Name = "xrLabel3";
            this.bankDetailsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.bankDetailsLabel.SizeF = new System.Drawing.SizeF(54.32428F, 23F);
            this.bankDetailsLabel.StylePriority.UseFont = false;
            this.bankDetailsLabel.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.bankDetailsLabel.Summary = xrSummary2;
            this.bankDetailsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.bankDetailsLabel.TextFormatString = "{0:0.00}";
            this.bankDetailsLabel.WordWrap = false;
            // 
            // pageFooterGroup
            // 
            this.pageFooterGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.companyContactLabel,
            this.termsLabel});
            this.pageFooterGroup.HeightF = 23F;
            this.pageFooterGroup.Level = 2;
            this.pageFooterGroup.Name = "GroupFooter1";
            // 
            // companyContactLabel
            // 
            this.companyContactLabel.AutoWidth = true;
            this.companyContactLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.companyContactLabel.LocationFloat = new DevExpress.Utils.PointFloat(128.7083F, 0F);
            this.companyContactLabel.Name = "xrLabel18";
            this.companyContactLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.companyContactLabel.SizeF = new System.Drawing.SizeF(613.4258F, 22.99999F);
            this.companyContactLabel.StylePriority.UseFont = false;
            this.companyContactLabel.StylePriority.UseTextAlignment = false;
            this.companyContactLabel.Text = "Page Number";
            this.companyContactLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // termsLabel
            // 
            this.termsLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LGD_NetAmount]")});
            this.termsLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.termsLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.termsLabel.Name = "xrLabel14";
            this.termsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.termsLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.termsLabel.StylePriority.UseFont = false;
            this.termsLabel.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.termsLabel.Summary = xrSummary3;
            this.termsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.termsLabel.TextFormatString = "{0:0.00}";
            // 
            // invoiceGroupHeader
            // 
            this.invoiceGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("AccountInvoiceNumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Descending)});
            this.invoiceGroupHeader.HeightF = 0F;
            this.invoiceGroupHeader.Name = "GroupHeader1";
            this.invoiceGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPageCounter);
            // 
            // notesGroupHeader
            // 
            this.notesGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("ClientName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("ClientAccountNumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.notesGroupHeader.HeightF = 0F;
            this.notesGroupHeader.Level = 1;
            this.notesGroupHeader.Name = "GroupHeader2";
            // 
            // summaryGroupHeader
            // 
            this.summaryGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("DepartmentID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.summaryGroupHeader.HeightF = 0F;
            this.summaryGroupHeader.Level = 2;
            this.summaryGroupHeader.Name = "GroupHeader3";
            // 
            // invoiceDataSource
            // 
            this.invoiceDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.InvoiceClientDTO);
            this.invoiceDataSource.Name = "sqlDataSource1";
            // 
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClientDetailContactPerson]")});
            this.footerLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25F, 38.67F);
            this.footerLabel.Multiline = true;
            this.footerLabel.Name = "lblContactPersonClientDetail";
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.Text = "lblContactPersonClientDetail";
            // 
            // notesTable
            // 
            this.notesTable.BorderColor = System.Drawing.Color.Silver;
            this.notesTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.notesTable.BorderWidth = 0.5F;
            this.notesTable.LocationFloat = new DevExpress.Utils.PointFloat(426.5084F, 0F);
            this.notesTable.Name = "tblClientDetailAddress";
            this.notesTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.notesRow,
            this.secondNotesRow,
            this.contactRow,
            this.vatRow,
            this.dueDateRow});
            this.notesTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.notesTable.StylePriority.UseBorderColor = false;
            this.notesTable.StylePriority.UseBorders = false;
            this.notesTable.StylePriority.UseBorderWidth = false;
            // 
            // notesRow
            // 
            this.notesRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.notesCell});
            this.notesRow.Name = "xrTableRow4";
            this.notesRow.Weight = 0.65753442181228011D;
            // 
            // notesCell
            // 
            this.notesCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.notesCell.Name = "tblCellClientDetailAddress";
            this.notesCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.notesCell.StylePriority.UseFont = false;
            this.notesCell.StylePriority.UsePadding = false;
            this.notesCell.StylePriority.UseTextAlignment = false;
            this.notesCell.Text = "Address";
            this.notesCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.notesCell.Weight = 2D;
            // 
            // secondNotesRow
            // 
            this.secondNotesRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.secondNotesCell});
            this.secondNotesRow.Name = "xrTableRow13";
            this.secondNotesRow.Weight = 1.4273971266929495D;
            // 
            // secondNotesCell
            // 
            this.secondNotesCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.addressTable});
            this.secondNotesCell.Name = "tblCellClientDetailContactPerson";
            this.secondNotesCell.Weight = 2D;
            // 
            // addressTable
            // 
            this.addressTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.addressTable.Name = "tblClientLogo";
            this.addressTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.addressRow});
            this.addressTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // addressRow
            // 
            this.addressRow.BorderColor = System.Drawing.Color.Transparent;
            this.addressRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.addressLine1Cell,
            this.addressLine2Cell,
            this.addressLine3Cell,
            this.addressLine4Cell});
            this.addressRow.Name = "xrTableRow1A";
            this.addressRow.StylePriority.UseBorderColor = false;
            this.addressRow.Weight = 1.546666023763119D;
            // 
            // addressLine1Cell
            // 
            this.addressLine1Cell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.logoPictureBox,
            this.headerShape});
            this.addressLine1Cell.Name = "tblCellClientDetailBarcode";
            this.addressLine1Cell.Weight = 1D;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("iVBORw0KGgoAAAANSUhEUgAAAJYAAABICAYAAAAwQaHbAAAABGdBTUEAALGPC/xhBQAAACBjSFJNAAB6JgAAgIQAAPoAAACA6AAAdTAAAOpgAAA6mAAAF3CculE8AAAACXBIWXMAAA7EAAAOxAGVKw4bAAAae3pUWHRSYXcgcHJvZmlsZSB0eXBlIEFQUDEAAHja7Zhrtm0pDob/M4sewgVJIJ7GGA29ek8wv/7EOU66bq86aVeV7agWkhASQsLZ/e9/uvkHX7R7ILNSJm9v2OLFFQ++/oqzfj6f+oSrfPtask/4wfy9oZPLU5R7Jx/JvyB+ofJfH5aPELGd+YrxK+v+/MDxAyC0RkQ+Yh/xo0juNW6QjwgP96OofYR84a/M3wcJ4QPx9wv3Y1RZ2bJVB8SBKLrRIwYksYWKqEZocZnoXvSYNa1kovtEBA6p/qccf8TzP/W4y8lQ0loQakxTDmkzxRnDt/QxKylZm8caa3++qagK0T6/nrf+F358FEEGD9RFweSL6PPP4mMPGUmj7HZvke38cVCfYsoaayql7GF/ZKyFtGrUOMTN3HLwcZGYtSoVStmKzFZVEkjKeoc10GI1EmGqNa05WYVypJpbqmZzbhDaOe00FuPrLTlETEXX1JuJ9T333nO3F48n34g+vTeBDiWqR+j79Hx++bUGEGoAIRmGH0bgRxDZSELT22/IH5lvQRvaa0j7Gm4rUodyagZswJQ6txoLVJ1ey+qaflorK70qNG/UhTL37LWBJB9bLZ2aX2pr4lHRNfWkYL11lIzQFaKElU25oDmSOro4hYJhldlU5cJqs4GyiTHGBIGVUnrOKoITZi5/e+FW8VKS76U0oBI4vP68lBIlRBwtLrwmlGLBrsrmVRJqS3hVdk01LiiOxJtqQ6CsjCQj6mSCzFwI8I0U7s/CTXVZuJsyAZTA4ctvSigBAqjGhVUStlSW8KrsmmpcUByJN9WGQLNSkoyok4kwcyHAN1K4Pws31WXhbsoEUAKHL781oTgHoBoXVknYUlnCq7JrqnFBcSTeVBsCZWUkGVEnE2TmQoBvpHB/Fm6qy8LdlAmgBA5ffrFCkWr39P15xSIJWypLeFV2TTUuKI7Em2pDoKyMJCPqZILMXAjwjRTuz8JNdVm4mzIBlMDhy29EKE8AKCgSq5qwqrKEV2XXVOOC4ki8qTYEysYEwYg6mSAzFwJ8I4X7s3BTXRbupkwAJXD48lsQyhMC84rEsiYsqyzhVdk11bigOBJvqg2BsjKSjKiTCTJzIcA3Urg/CzfVZeFuygRQAocvv6CgPAGgoEisasKyyhJelV1TjQuKI/Gm2hAoGxMEI+pkgsxcCPCNFO7Pwk11Wbibkm2/nQmXML4u8rulf9hBX9OxEPLx3nZ5YprVt8o4Ju/PKxbJ2FJZwquya6pxQXEk3lQbAmVlJBlRJxNk5kKAb6Rwfxa+FuIF7O/iIsL5avWB/hcQdZmvwf8V1OARYlG37AL4YTMd+SgdCXWXYmq2fNjAj3o6hz2K2tQ/jTaI5RBeR2rjWm+qEIrWn65udoEnYWugHEEqVJ8J89XNBh4inEEUdMJzac2gwURSnSxXbxtr3MpV9SR75TkW58eIV7aQOdo38G73GMaBiWoU94xALrnwmXp+ASkxm4XABg1CseYt0ELQiF+F01uwKUeSEu97TjytPfbmclSN//PekA4/SPYmsfL5kUj9sclD5s2SP5Or+Zfrn48N/6ino90Dmd2k5k09P4CUOM/Hh9/U08Hc+57s+D/tDensg7aRnD0swfIwJsRx3eA0f5VGlPyukow0mTJwlAsK6dBCjdBegtRsgoFGHAi5YnQlIwogwwpo/ReN5LIoTpWRuFVEoZYSxlhLGWAsZYSwlj/AuMmGBZJsDGdAAABhdEVYdFRodW1iOjpJbWFnZQAyMDYtMDEtMjlUMDE6MzU6MjQrMDA6MDAuJnNiAAAAJXRFWHRkYXRlOm1vZGlmeQAyMDE3LTA5LTA1VDEwOjEzOjU5KzAwOjAwvWxA3AABACJJREFUeF7twTEBAAAAwqD1T+1nCCAAAAAAAAAAAADwoAYNOQABbtxYNQAAAABJRU5ErkJggg==", resources.GetString("tblClientDetailAddress.xrTableRow4.xrTableRow1A.tblCellClientDetailBarcode.xrPictureBox1.ImageStream"));
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.logoPictureBox.Name = "xrPictureBox1";
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // headerShape
            // 
            this.headerShape.BorderWidth = 1F;
            this.headerShape.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.headerShape.Name = "shape5";
            this.headerShape.Shape = shapeRectangle1;
            this.headerShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.headerShape.StylePriority.UseBorderWidth = false;
            // 
            // addressLine2Cell
            // 
            this.addressLine2Cell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.signaturePictureBox,
            this.footerShape});
            this.addressLine2Cell.Name = "tblCellClientDetailTelephone";
            this.addressLine2Cell.Weight = 1D;
            // 
            // signaturePictureBox
            // 
            this.signaturePictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("iVBORw0KGgoAAAANSUhEUgAAAJYAAABICAYAAAAwQaHbAAAABGdBTUEAALGPC/xhBQAAACBjSFJNAAB6JgAAgIQAAPoAAACA6AAAdTAAAOpgAAA6mAAAF3CculE8AAAACXBIWXMAAA7EAAAOxAGVKw4bAAAae3pUWHRSYXcgcHJvZmlsZSB0eXBlIEFQUDEAAHja7Zhrtm0pDob/M4sewgVJIJ7GGA29ek8wv/7EOU66bq86aVeV7agWkhASQsLZ/e9/uvkHX7R7ILNSJm9v2OLFFQ++/oqzfj6f+oSrfPtask/4wfy9oZPLU5R7Jx/JvyB+ofJfH5aPELGd+YrxK+v+/MDxAyC0RkQ+Yh/xo0juNW6QjwgP96OofYR84a/M3wcJ4QPx9wv3Y1RZ2bJVB8SBKLrRIwYksYWKqEZocZnoXvSYNa1kovtEBA6p/qccf8TzP/W4y8lQ0loQakxTDmkzxRnDt/QxKylZm8caa3++qagK0T6/nrf+F358FEEGD9RFweSL6PPP4mMPGUmj7HZvke38cVCfYsoaayql7GF/ZKyFtGrUOMTN3HLwcZGYtSoVStmKzFZVEkjKeoc10GI1EmGqNa05WYVypJpbqmZzbhDaOe00FuPrLTlETEXX1JuJ9T333nO3F48n34g+vTeBDiWqR+j79Hx++bUGEGoAIRmGH0bgRxDZSELT22/IH5lvQRvaa0j7Gm4rUodyagZswJQ6txoLVJ1ey+qaflorK70qNG/UhTL37LWBJB9bLZ2aX2pr4lHRNfWkYL11lIzQFaKElU25oDmSOro4hYJhldlU5cJqs4GyiTHGBIGVUnrOKoITZi5/e+FW8VKS76U0oBI4vP68lBIlRBwtLrwmlGLBrsrmVRJqS3hVdk01LiiOxJtqQ6CsjCQj6mSCzFwI8I0U7s/CTXVZuJsyAZTA4ctvSigBAqjGhVUStlSW8KrsmmpcUByJN9WGQLNSkoyok4kwcyHAN1K4Pws31WXhbsoEUAKHL781oTgHoBoXVknYUlnCq7JrqnFBcSTeVBsCZWUkGVEnE2TmQoBvpHB/Fm6qy8LdlAmgBA5ffrFCkWr39P15xSIJWypLeFV2TTUuKI7Em2pDoKyMJCPqZILMXAjwjRTuz8JNdVm4mzIBlMDhy29EKE8AKCgSq5qwqrKEV2XXVOOC4ki8qTYEysYEwYg6mSAzFwJ8I4X7s3BTXRbupkwAJXD48lsQyhMC84rEsiYsqyzhVdk11bigOBJvqg2BsjKSjKiTCTJzIcA3Urg/CzfVZeFuygRQAocvv6CgPAGgoEisasKyyhJelV1TjQuKI/Gm2hAoGxMEI+pkgsxcCPCNFO7Pwk11Wbibkm2/nQmXML4u8rulf9hBX9OxEPLx3nZ5YprVt8o4Ju/PKxbJ2FJZwquya6pxQXEk3lQbAmVlJBlRJxNk5kKAb6Rwfxa+FuIF7O/iIsL5avWB/hcQdZmvwf8V1OARYlG37AL4YTMd+SgdCXWXYmq2fNjAj3o6hz2K2tQ/jTaI5RBeR2rjWm+qEIrWn65udoEnYWugHEEqVJ8J89XNBh4inEEUdMJzac2gwURSnSxXbxtr3MpV9SR75TkW58eIV7aQOdo38G73GMaBiWoU94xALrnwmXp+ASkxm4XABg1CseYt0ELQiF+F01uwKUeSEu97TjytPfbmclSN//PekA4/SPYmsfL5kUj9sclD5s2SP5Or+Zfrn48N/6ino90Dmd2k5k09P4CUOM/Hh9/U08Hc+57s+D/tDensg7aRnD0swfIwJsRx3eA0f5VGlPyukow0mTJwlAsK6dBCjdBegtRsgoFGHAi5YnQlIwogwwpo/ReN5LIoTpWRuFVEoZYSxlhLGWAsZYSwlj/AuMmGBZJsDGdAAABhdEVYdFRodW1iOjpJbWFnZQAyMDYtMDEtMjlUMDE6MzU6MjQrMDA6MDAuJnNiAAAAJXRFWHRkYXRlOm1vZGlmeQAyMDE3LTA5LTA1VDEwOjEzOjU5KzAwOjAwvWxA3AABACJJREFUeF7twTEBAAAAwqD1T+1nCCAAAAAAAAAAAADwoAYNOQABbtxYNQAAAABJRU5ErkJggg==", resources.GetString("tblClientDetailAddress.xrTableRow4.xrTableRow1A.tblCellClientDetailTelephone.xrPictureBox2.ImageStream"));
            this.signaturePictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999969F, 5.333324F);
            this.signaturePictureBox.Name = "xrPictureBox2";
            this.signaturePictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // footerShape
            // 
            this.footerShape.BorderWidth = 1F;
            this.footerShape.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.footerShape.Name = "shape6";
            this.footerShape.Shape = shapeRectangle2;
            this.footerShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.footerShape.StylePriority.UseBorderWidth = false;
            // 
            // addressLine3Cell
            // 
            this.addressLine3Cell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.stampPictureBox,
            this.totalsShape});
            this.addressLine3Cell.Name = "tblCellClientDetailFax";
            this.addressLine3Cell.Weight = 1D;
            // 
            // stampPictureBox
            // 
            this.stampPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("iVBORw0KGgoAAAANSUhEUgAAAJYAAABICAYAAAAwQaHbAAAABGdBTUEAALGPC/xhBQAAACBjSFJNAAB6JgAAgIQAAPoAAACA6AAAdTAAAOpgAAA6mAAAF3CculE8AAAACXBIWXMAAA7EAAAOxAGVKw4bAAAae3pUWHRSYXcgcHJvZmlsZSB0eXBlIEFQUDEAAHja7Zhrtm0pDob/M4sewgVJIJ7GGA29ek8wv/7EOU66bq86aVeV7agWkhASQsLZ/e9/uvkHX7R7ILNSJm9v2OLFFQ++/oqzfj6f+oSrfPtask/4wfy9oZPLU5R7Jx/JvyB+ofJfH5aPELGd+YrxK+v+/MDxAyC0RkQ+Yh/xo0juNW6QjwgP96OofYR84a/M3wcJ4QPx9wv3Y1RZ2bJVB8SBKLrRIwYksYWKqEZocZnoXvSYNa1kovtEBA6p/qccf8TzP/W4y8lQ0loQakxTDmkzxRnDt/QxKylZm8caa3++qagK0T6/nrf+F358FEEGD9RFweSL6PPP4mMPGUmj7HZvke38cVCfYsoaayql7GF/ZKyFtGrUOMTN3HLwcZGYtSoVStmKzFZVEkjKeoc10GI1EmGqNa05WYVypJpbqmZzbhDaOe00FuPrLTlETEXX1JuJ9T333nO3F48n34g+vTeBDiWqR+j79Hx++bUGEGoAIRmGH0bgRxDZSELT22/IH5lvQRvaa0j7Gm4rUodyagZswJQ6txoLVJ1ey+qaflorK70qNG/UhTL37LWBJB9bLZ2aX2pr4lHRNfWkYL11lIzQFaKElU25oDmSOro4hYJhldlU5cJqs4GyiTHGBIGVUnrOKoITZi5/e+FW8VKS76U0oBI4vP68lBIlRBwtLrwmlGLBrsrmVRJqS3hVdk01LiiOxJtqQ6CsjCQj6mSCzFwI8I0U7s/CTXVZuJsyAZTA4ctvSigBAqjGhVUStlSW8KrsmmpcUByJN9WGQLNSkoyok4kwcyHAN1K4Pws31WXhbsoEUAKHL781oTgHoBoXVknYUlnCq7JrqnFBcSTeVBsCZWUkGVEnE2TmQoBvpHB/Fm6qy8LdlAmgBA5ffrFCkWr39P15xSIJWypLeFV2TTUuKI7Em2pDoKyMJCPqZILMXAjwjRTuz8JNdVm4mzIBlMDhy29EKE8AKCgSq5qwqrKEV2XXVOOC4ki8qTYEysYEwYg6mSAzFwJ8I4X7s3BTXRbupkwAJXD48lsQyhMC84rEsiYsqyzhVdk11bigOBJvqg2BsjKSjKiTCTJzIcA3Urg/CzfVZeFuygRQAocvv6CgPAGgoEisasKyyhJelV1TjQuKI/Gm2hAoGxMEI+pkgsxcCPCNFO7Pwk11Wbibkm2/nQmXML4u8rulf9hBX9OxEPLx3nZ5YprVt8o4Ju/PKxbJ2FJZwquya6pxQXEk3lQbAmVlJBlRJxNk5kKAb6Rwfxa+FuIF7O/iIsL5avWB/hcQdZmvwf8V1OARYlG37AL4YTMd+SgdCXWXYmq2fNjAj3o6hz2K2tQ/jTaI5RBeR2rjWm+qEIrWn65udoEnYWugHEEqVJ8J89XNBh4inEEUdMJzac2gwURSnSxXbxtr3MpV9SR75TkW58eIV7aQOdo38G73GMaBiWoU94xALrnwmXp+ASkxm4XABg1CseYt0ELQiF+F01uwKUeSEu97TjytPfbmclSN//PekA4/SPYmsfL5kUj9sclD5s2SP5Or+Zfrn48N/6ino90Dmd2k5k09P4CUOM/Hh9/U08Hc+57s+D/tDensg7aRnD0swfIwJsRx3eA0f5VGlPyukow0mTJwlAsK6dBCjdBegtRsgoFGHAi5YnQlIwogwwpo/ReN5LIoTpWRuFVEoZYSxlhLGWAsZYSwlj/AuMmGBZJsDGdAAABhdEVYdFRodW1iOjpJbWFnZQAyMDYtMDEtMjlUMDE6MzU6MjQrMDA6MDAuJnNiAAAAJXRFWHRkYXRlOm1vZGlmeQAyMDE3LTA5LTA1VDEwOjEzOjU5KzAwOjAwvWxA3AABACJJREFUeF7twTEBAAAAwqD1T+1nCCAAAAAAAAAAAADwoAYNOQABbtxYNQAAAABJRU5ErkJggg==", resources.GetString("tblClientDetailAddress.xrTableRow4.xrTableRow1A.tblCellClientDetailFax.xrPictureBox3.ImageStream"));
            this.stampPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(6.389872F, 5.333324F);
            this.stampPictureBox.Name = "xrPictureBox3";
            this.stampPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.stampPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            // 
            // totalsShape
            // 
            this.totalsShape.BorderWidth = 1F;
            this.totalsShape.LocationFloat = new DevExpress.Utils.PointFloat(60.4407F, 11.99999F);
            this.totalsShape.Name = "shape2";
            this.totalsShape.Shape = shapeRectangle3;
            this.totalsShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.totalsShape.StylePriority.UseBorderWidth = false;
            // 
            // addressLine4Cell
            // 
            this.addressLine4Cell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.qrPictureBox,
            this.paymentShape});
            this.addressLine4Cell.Name = "tblCellClientDetailEmail";
            this.addressLine4Cell.Weight = 0.98526052567815576D;
            // 
            // qrPictureBox
            // 
            this.qrPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("iVBORw0KGgoAAAANSUhEUgAAAJYAAABICAYAAAAwQaHbAAAABGdBTUEAALGPC/xhBQAAACBjSFJNAAB6JgAAgIQAAPoAAACA6AAAdTAAAOpgAAA6mAAAF3CculE8AAAACXBIWXMAAA7EAAAOxAGVKw4bAAAae3pUWHRSYXcgcHJvZmlsZSB0eXBlIEFQUDEAAHja7Zhrtm0pDob/M4sewgVJIJ7GGA29ek8wv/7EOU66bq86aVeV7agWkhASQsLZ/e9/uvkHX7R7ILNSJm9v2OLFFQ++/oqzfj6f+oSrfPtask/4wfy9oZPLU5R7Jx/JvyB+ofJfH5aPELGd+YrxK+v+/MDxAyC0RkQ+Yh/xo0juNW6QjwgP96OofYR84a/M3wcJ4QPx9wv3Y1RZ2bJVB8SBKLrRIwYksYWKqEZocZnoXvSYNa1kovtEBA6p/qccf8TzP/W4y8lQ0loQakxTDmkzxRnDt/QxKylZm8caa3++qagK0T6/nrf+F358FEEGD9RFweSL6PPP4mMPGUmj7HZvke38cVCfYsoaayql7GF/ZKyFtGrUOMTN3HLwcZGYtSoVStmKzFZVEkjKeoc10GI1EmGqNa05WYVypJpbqmZzbhDaOe00FuPrLTlETEXX1JuJ9T333nO3F48n34g+vTeBDiWqR+j79Hx++bUGEGoAIRmGH0bgRxDZSELT22/IH5lvQRvaa0j7Gm4rUodyagZswJQ6txoLVJ1ey+qaflorK70qNG/UhTL37LWBJB9bLZ2aX2pr4lHRNfWkYL11lIzQFaKElU25oDmSOro4hYJhldlU5cJqs4GyiTHGBIGVUnrOKoITZi5/e+FW8VKS76U0oBI4vP68lBIlRBwtLrwmlGLBrsrmVRJqS3hVdk01LiiOxJtqQ6CsjCQj6mSCzFwI8I0U7s/CTXVZuJsyAZTA4ctvSigBAqjGhVUStlSW8KrsmmpcUByJN9WGQLNSkoyok4kwcyHAN1K4Pws31WXhbsoEUAKHL781oTgHoBoXVknYUlnCq7JrqnFBcSTeVBsCZWUkGVEnE2TmQoBvpHB/Fm6qy8LdlAmgBA5ffrFCkWr39P15xSIJWypLeFV2TTUuKI7Em2pDoKyMJCPqZILMXAjwjRTuz8JNdVm4mzIBlMDhy29EKE8AKCgSq5qwqrKEV2XXVOOC4ki8qTYEysYEwYg6mSAzFwJ8I4X7s3BTXRbupkwAJXD48lsQyhMC84rEsiYsqyzhVdk11bigOBJvqg2BsjKSjKiTCTJzIcA3Urg/CzfVZeFuygRQAocvv6CgPAGgoEisasKyyhJelV1TjQuKI/Gm2hAoGxMEI+pkgsxcCPCNFO7Pwk11Wbibkm2/nQmXML4u8rulf9hBX9OxEPLx3nZ5YprVt8o4Ju/PKxbJ2FJZwquya6pxQXEk3lQbAmVlJBlRJxNk5kKAb6Rwfxa+FuIF7O/iIsL5avWB/hcQdZmvwf8V1OARYlG37AL4YTMd+SgdCXWXYmq2fNjAj3o6hz2K2tQ/jTaI5RBeR2rjWm+qEIrWn65udoEnYWugHEEqVJ8J89XNBh4inEEUdMJzac2gwURSnSxXbxtr3MpV9SR75TkW58eIV7aQOdo38G73GMaBiWoU94xALrnwmXp+ASkxm4XABg1CseYt0ELQiF+F01uwKUeSEu97TjytPfbmclSN//PekA4/SPYmsfL5kUj9sclD5s2SP5Or+Zfrn48N/6ino90Dmd2k5k09P4CUOM/Hh9/U08Hc+57s+D/tDensg7aRnD0swfIwJsRx3eA0f5VGlPyukow0mTJwlAsK6dBCjdBegtRsgoFGHAi5YnQlIwogwwpo/ReN5LIoTpWRuFVEoZYSxlhLGWAsZYSwlj/AuMmGBZJsDGdAAABhdEVYdFRodW1iOjpJbWFnZQAyMDYtMDEtMjlUMDE6MzU6MjQrMDA6MDAuJnNiAAAAJXRFWHRkYXRlOm1vZGlmeQAyMDE3LTA5LTA1VDEwOjEzOjU5KzAwOjAwvWxA3AABACJJREFUeF7twTEBAAAAwqD1T+1nCCAAAAAAAAAAAADwoAYNOQABbtxYNQAAAABJRU5ErkJggg==", resources.GetString("tblClientDetailAddress.xrTableRow4.xrTableRow1A.tblCellClientDetailEmail.xrPictureBox4.ImageStream"));
            this.qrPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999911F, 5.333324F);
            this.qrPictureBox.Name = "xrPictureBox4";
            this.qrPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // paymentShape
            // 
            this.paymentShape.BorderWidth = 1F;
            this.paymentShape.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.paymentShape.Name = "shape1";
            this.paymentShape.Shape = shapeRectangle4;
            this.paymentShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.paymentShape.StylePriority.UseBorderWidth = false;
            // 
            // contactRow
            // 
            this.contactRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.contactLabelCell,
            this.contactValueCell});
            this.contactRow.Name = "xrTableRow2A";
            this.contactRow.Weight = 0.9493143069913844D;
            // 
            // contactLabelCell
            // 
            this.contactLabelCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.contactLabelCell.Name = "tblCellClientStaffCode";
            this.contactLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.contactLabelCell.StylePriority.UseFont = false;
            this.contactLabelCell.StylePriority.UsePadding = false;
            this.contactLabelCell.Text = "Investigating Physical Code";
            this.contactLabelCell.Weight = 1D;
            // 
            // contactValueCell
            // 
            this.contactValueCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.contactValueCell.Name = "tblCellClientStaffName";
            this.contactValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.contactValueCell.StylePriority.UseFont = false;
            this.contactValueCell.StylePriority.UsePadding = false;
            this.contactValueCell.Text = "Staff Name";
            this.contactValueCell.Weight = 1D;
            // 
            // vatRow
            // 
            this.vatRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.vatLabelCell,
            this.vatValueCell});
            this.vatRow.Name = "xrTableRow3A";
            this.vatRow.Weight = 0.97716963869337573D;
            // 
            // vatLabelCell
            // 
            this.vatLabelCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.vatLabelCell.Name = "tblCellClientPatientID";
            this.vatLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.vatLabelCell.StylePriority.UseFont = false;
            this.vatLabelCell.StylePriority.UsePadding = false;
            this.vatLabelCell.Text = "Client Facility Ref Code";
            this.vatLabelCell.Weight = 1D;
            // 
            // vatValueCell
            // 
            this.vatValueCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            this.vatValueCell.Name = "tblCellPatientFacilityID";
            this.vatValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.vatValueCell.StylePriority.UseFont = false;
            this.vatValueCell.StylePriority.UsePadding = false;
            this.vatValueCell.Text = "Patient Facility ID";
            this.vatValueCell.Weight = 1D;
            // 
            // dueDateRow
            // 
            this.dueDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.dueDateLabelCell,
            this.dueDateValueCell});
            this.dueDateRow.Name = "xrTableRow4A";
            this.dueDateRow.Weight = 0.9885845058100102D;
            // 
            // dueDateLabelCell
            // 
            this.dueDateLabelCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.dueDateLabelCell.Name = StringLookup.GetString(17408);
            this.dueDateLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.dueDateLabelCell.StylePriority.UseFont = false;
            this.dueDateLabelCell.StylePriority.UsePadding = false;
            this.dueDateLabelCell.StylePriority.UseTextAlignment = false;
            this.dueDateLabelCell.Text = StringLookup.GetString(21079);
            this.dueDateLabelCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.dueDateLabelCell.Weight = 1D;
            // 
            // dueDateValueCell
            // 
            this.dueDateValueCell.Name = StringLookup.GetString(17435);
            this.dueDateValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.dueDateValueCell.StylePriority.UsePadding = false;
            this.dueDateValueCell.Weight = 1D;
            // 
            // itemsTable
            // 
            this.itemsTable.LocationFloat = new DevExpress.Utils.PointFloat(0.000222524F, 0F);
            this.itemsTable.Name = "xrTable2";
            this.itemsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.itemsRow});
            this.itemsTable.SizeF = new System.Drawing.SizeF(796.9998F, 38.3796F);
            // 
            // itemsRow
            // 
            this.itemsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.itemsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.itemCodeCell,
            this.itemDescriptionCell,
            this.itemQuantityCell,
            this.itemUnitPriceCell,
            this.itemDiscountCell,
            this.itemTaxCell,
            this.itemAmountCell});
            this.itemsRow.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.itemsRow.Name = "xrTableRow6";
            this.itemsRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.itemsRow.StylePriority.UseBackColor = false;
            this.itemsRow.StylePriority.UseFont = false;
            this.itemsRow.StylePriority.UsePadding = false;
            this.itemsRow.StylePriority.UseTextAlignment = false;
            this.itemsRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemsRow.Weight = 1.5351841735839842D;
            // 
            // itemCodeCell
            // 
            this.itemCodeCell.BackColor = System.Drawing.Color.Transparent;
            this.itemCodeCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemCodeCell.Multiline = true;
            this.itemCodeCell.Name = "xrTableCell12";
            this.itemCodeCell.StylePriority.UseBackColor = false;
            this.itemCodeCell.StylePriority.UseBorders = false;
            this.itemCodeCell.Text = "Category Name - Test";
            this.itemCodeCell.Weight = 1D;
            // 
            // itemDescriptionCell
            // 
            this.itemDescriptionCell.BackColor = System.Drawing.Color.Transparent;
            this.itemDescriptionCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemDescriptionCell.Name = "xrTableCell13";
            this.itemDescriptionCell.StylePriority.UseBackColor = false;
            this.itemDescriptionCell.StylePriority.UseBorders = false;
            this.itemDescriptionCell.Text = StringLookup.GetString(27777);
            this.itemDescriptionCell.Weight = 1.2597771630268668D;
            // 
            // itemQuantityCell
            // 
            this.itemQuantityCell.BackColor = System.Drawing.Color.Transparent;
            this.itemQuantityCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemQuantityCell.Name = "xrTableCell14";
            this.itemQuantityCell.StylePriority.UseBackColor = false;
            this.itemQuantityCell.StylePriority.UseBorders = false;
            this.itemQuantityCell.StylePriority.UseTextAlignment = false;
            this.itemQuantityCell.Text = StringLookup.GetString(22635);
            this.itemQuantityCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.itemQuantityCell.Weight = 0.7402228369731332D;
            // 
            // itemUnitPriceCell
            // 
            this.itemUnitPriceCell.BackColor = System.Drawing.Color.Transparent;
            this.itemUnitPriceCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemUnitPriceCell.Name = "xrTableCell15";
            this.itemUnitPriceCell.StylePriority.UseBackColor = false;
            this.itemUnitPriceCell.StylePriority.UseBorders = false;
            this.itemUnitPriceCell.Text = StringLookup.GetString(22652);
            this.itemUnitPriceCell.Weight = 1.8234014412878374D;
            // 
            // itemDiscountCell
            // 
            this.itemDiscountCell.BackColor = System.Drawing.Color.Transparent;
            this.itemDiscountCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemDiscountCell.Name = "xrTableCell16";
            this.itemDiscountCell.StylePriority.UseBackColor = false;
            this.itemDiscountCell.StylePriority.UseBorders = false;
            this.itemDiscountCell.StylePriority.UseTextAlignment = false;
            this.itemDiscountCell.Text = StringLookup.GetString(22675);
            this.itemDiscountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.itemDiscountCell.Weight = 0.5715557303222443D;
            // 
            // itemTaxCell
            // 
            this.itemTaxCell.BackColor = System.Drawing.Color.Transparent;
            this.itemTaxCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemTaxCell.Name = "xrTableCell17";
            this.itemTaxCell.StylePriority.UseBackColor = false;
            this.itemTaxCell.StylePriority.UseBorders = false;
            this.itemTaxCell.StylePriority.UseTextAlignment = false;
            this.itemTaxCell.Text = StringLookup.GetString(22713);
            this.itemTaxCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.itemTaxCell.Weight = 0.7267501070604448D;
            // 
            // itemAmountCell
            // 
            this.itemAmountCell.BackColor = System.Drawing.Color.Transparent;
            this.itemAmountCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemAmountCell.Name = "xrTableCell18";
            this.itemAmountCell.StylePriority.UseBackColor = false;
            this.itemAmountCell.StylePriority.UseBorders = false;
            this.itemAmountCell.StylePriority.UseTextAlignment = false;
            this.itemAmountCell.Text = StringLookup.GetString(15317);
            this.itemAmountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.itemAmountCell.Weight = 0.8782927213294732D;
            // 
            // taxSummaryDetailReport
            // 
            this.taxSummaryDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.taxSummaryDetail,
            this.lineItemsGroupHeader});
            this.taxSummaryDetailReport.DataMember = "InvoiceClientDTO.Details";
            this.taxSummaryDetailReport.DataSource = this.invoiceDataSource;
            this.taxSummaryDetailReport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.GetString(7472), StringLookup.GetString(21122))});
            this.taxSummaryDetailReport.Level = 1;
            this.taxSummaryDetailReport.Name = StringLookup.GetString(9522);
            // 
            // taxSummaryDetail
            // 
            this.taxSummaryDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.taxSummaryTable});
            this.taxSummaryDetail.HeightF = 25F;
            this.taxSummaryDetail.Name = StringLookup.GetString(21209);
            this.taxSummaryDetail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.itemsSubBand});
            // 
            // taxSummaryTable
            // 
            this.taxSummaryTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.taxSummaryTable.Name = StringLookup.GetString(11484);
            this.taxSummaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.taxSummaryRow});
            this.taxSummaryTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // taxSummaryRow
            // 
            this.taxSummaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxRateCell,
            this.taxBaseCell,
            this.taxAmountCell,
            this.taxTotalCell});
            this.taxSummaryRow.Name = "tblTotal";
            this.taxSummaryRow.Weight = 11.5D;
            // 
            // taxRateCell
            // 
            this.taxRateCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.GetString(14889))});
            this.taxRateCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.taxRateCell.Name = StringLookup.GetString(8144);
            this.taxRateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taxRateCell.StylePriority.UseFont = false;
            this.taxRateCell.StylePriority.UsePadding = false;
            this.taxRateCell.StylePriority.UseTextAlignment = false;
            this.taxRateCell.Text = StringLookup.GetString(8144);
            this.taxRateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.taxRateCell.Weight = 0.2518891687657431D;
            // 
            // taxBaseCell
            // 
            this.taxBaseCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.GetString(15007))});
            this.taxBaseCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.taxBaseCell.Name = StringLookup.GetString(11732);
            this.taxBaseCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taxBaseCell.StylePriority.UseFont = false;
            this.taxBaseCell.StylePriority.UsePadding = false;
            this.taxBaseCell.StylePriority.UseTextAlignment = false;
            this.taxBaseCell.Text = StringLookup.GetString(11732);
            this.taxBaseCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.taxBaseCell.Weight = 0.2518891687657431D;
            // 
            // taxAmountCell
            // 
            this.taxAmountCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.GetString(10782))});
            this.taxAmountCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.taxAmountCell.Name = StringLookup.GetString(11759);
            this.taxAmountCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taxAmountCell.StylePriority.UseFont = false;
            this.taxAmountCell.StylePriority.UsePadding = false;
            this.taxAmountCell.StylePriority.UseTextAlignment = false;
            this.taxAmountCell.Text = StringLookup.GetString(11759);
            this.taxAmountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.taxAmountCell.Weight = 0.2518891687657431D;
            // 
            // taxTotalCell
            // 
            this.taxTotalCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LGD_NetAmount]")});
            this.taxTotalCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.taxTotalCell.Name = "tblCellInvoiceHeadingInvoiceTotal";
            this.taxTotalCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taxTotalCell.StylePriority.UseFont = false;
            this.taxTotalCell.StylePriority.UsePadding = false;
            this.taxTotalCell.StylePriority.UseTextAlignment = false;
            this.taxTotalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.taxTotalCell.TextFormatString = "{0:0.00}";
            this.taxTotalCell.Weight = 0.2518891687657431D;
            // 
            // itemsSubBand
            // 
            this.itemsSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryValueLabel});
            this.itemsSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.GetString(7472), StringLookup.GetString(27792))});
            this.itemsSubBand.HeightF = 12.99998F;
            this.itemsSubBand.Name = "GroupHeader5";
            // 
            // summaryValueLabel
            // 
            this.summaryValueLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LGD_Comment]")});
            this.summaryValueLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.summaryValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
            this.summaryValueLabel.Multiline = true;
            this.summaryValueLabel.Name = StringLookup.GetString(27914);
            this.summaryValueLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryValueLabel.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
            this.summaryValueLabel.StylePriority.UseFont = false;
            this.summaryValueLabel.Text = "lblComment";
            // 
            // lineItemsGroupHeader
            // 
            this.lineItemsGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lineItemsHeaderTable});
            this.lineItemsGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.GetString(21283), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.lineItemsGroupHeader.HeightF = 50F;
            this.lineItemsGroupHeader.Name = "GroupHeader6";
            this.lineItemsGroupHeader.RepeatEveryPage = true;
            // 
            // lineItemsHeaderTable
            // 
            this.lineItemsHeaderTable.BackColor = System.Drawing.Color.Gainsboro;
            this.lineItemsHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineItemsHeaderTable.Name = "tblTotalHeading";
            this.lineItemsHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.itemsNoteRow,
            this.lineItemsHeaderRow});
            this.lineItemsHeaderTable.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.lineItemsHeaderTable.StylePriority.UseBackColor = false;
            // 
            // itemsNoteRow
            // 
            this.itemsNoteRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.itemsNoteCell});
            this.itemsNoteRow.Name = "TableRowTotal";
            this.itemsNoteRow.Weight = 11.5D;
            // 
            // itemsNoteCell
            // 
            this.itemsNoteCell.BackColor = System.Drawing.Color.Transparent;
            this.itemsNoteCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.itemsNoteCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.itemsNoteCell.Name = "tblCellInvoiceTotal";
            this.itemsNoteCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemsNoteCell.StylePriority.UseBackColor = false;
            this.itemsNoteCell.StylePriority.UseBorders = false;
            this.itemsNoteCell.StylePriority.UseFont = false;
            this.itemsNoteCell.StylePriority.UsePadding = false;
            this.itemsNoteCell.StylePriority.UseTextAlignment = false;
            this.itemsNoteCell.Text = "Invoice Total";
            this.itemsNoteCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemsNoteCell.Weight = 1.0075566750629723D;
            // 
            // lineItemsHeaderRow
            // 
            this.lineItemsHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.descriptionHeaderCell,
            this.quantityHeaderCell,
            this.unitPriceHeaderCell,
            this.amountHeaderCell});
            this.lineItemsHeaderRow.Name = StringLookup.GetString(11501);
            this.lineItemsHeaderRow.Weight = 11.5D;
            // 
            // descriptionHeaderCell
            // 
            this.descriptionHeaderCell.BackColor = System.Drawing.Color.Transparent;
            this.descriptionHeaderCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.descriptionHeaderCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.descriptionHeaderCell.Name = StringLookup.GetString(12719);
            this.descriptionHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.descriptionHeaderCell.StylePriority.UseBackColor = false;
            this.descriptionHeaderCell.StylePriority.UseBorders = false;
            this.descriptionHeaderCell.StylePriority.UseFont = false;
            this.descriptionHeaderCell.StylePriority.UsePadding = false;
            this.descriptionHeaderCell.StylePriority.UseTextAlignment = false;
            this.descriptionHeaderCell.Text = StringLookup.GetString(15246);
            this.descriptionHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.descriptionHeaderCell.Weight = 0.2518891687657431D;
            // 
            // quantityHeaderCell
            // 
            this.quantityHeaderCell.BackColor = System.Drawing.Color.Transparent;
            this.quantityHeaderCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.quantityHeaderCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.quantityHeaderCell.Name = StringLookup.GetString(12746);
            this.quantityHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.quantityHeaderCell.StylePriority.UseBackColor = false;
            this.quantityHeaderCell.StylePriority.UseBorders = false;
            this.quantityHeaderCell.StylePriority.UseFont = false;
            this.quantityHeaderCell.StylePriority.UsePadding = false;
            this.quantityHeaderCell.StylePriority.UseTextAlignment = false;
            this.quantityHeaderCell.Text = StringLookup.GetString(21366);
            this.quantityHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.quantityHeaderCell.Weight = 0.2518891687657431D;
            // 
            // unitPriceHeaderCell
            // 
            this.unitPriceHeaderCell.BackColor = System.Drawing.Color.Transparent;
            this.unitPriceHeaderCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.unitPriceHeaderCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.unitPriceHeaderCell.Name = StringLookup.GetString(12927);
            this.unitPriceHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.unitPriceHeaderCell.StylePriority.UseBackColor = false;
            this.unitPriceHeaderCell.StylePriority.UseBorders = false;
            this.unitPriceHeaderCell.StylePriority.UseFont = false;
            this.unitPriceHeaderCell.StylePriority.UsePadding = false;
            this.unitPriceHeaderCell.StylePriority.UseTextAlignment = false;
            this.unitPriceHeaderCell.Text = StringLookup.GetString(21375);
            this.unitPriceHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.unitPriceHeaderCell.Weight = 0.2518891687657431D;
            // 
            // amountHeaderCell
            // 
            this.amountHeaderCell.BackColor = System.Drawing.Color.Transparent;
            this.amountHeaderCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.amountHeaderCell.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.amountHeaderCell.Name = StringLookup.GetString(12424);
            this.amountHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.amountHeaderCell.StylePriority.UseBackColor = false;
            this.amountHeaderCell.StylePriority.UseBorders = false;
            this.amountHeaderCell.StylePriority.UseFont = false;
            this.amountHeaderCell.StylePriority.UsePadding = false;
            this.amountHeaderCell.StylePriority.UseTextAlignment = false;
            this.amountHeaderCell.Text = StringLookup.GetString(15317);
            this.amountHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.amountHeaderCell.Weight = 0.2518891687657431D;
            // 
            // itemsGroupFooter
            // 
            this.itemsGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.itemsTotalLabel});
            this.itemsGroupFooter.HeightF = 28.125F;
            this.itemsGroupFooter.Name = StringLookup.GetString(21404);
            // 
            // itemsTotalLabel
            // 
            this.itemsTotalLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.itemsTotalLabel.LocationFloat = new DevExpress.Utils.PointFloat(431.5085F, 0F);
            this.itemsTotalLabel.Name = StringLookup.GetString(7016);
            this.itemsTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemsTotalLabel.SizeF = new System.Drawing.SizeF(365.4914F, 23F);
            this.itemsTotalLabel.StylePriority.UseFont = false;
            this.itemsTotalLabel.StylePriority.UseTextAlignment = false;
            this.itemsTotalLabel.Text = StringLookup.GetString(21447);
            this.itemsTotalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // reportParameterOne
            // 
            this.reportParameterOne.Name = "ReportIdentityFilter";
            this.reportParameterOne.Type = typeof(bool);
            this.reportParameterOne.ValueInfo = "False";
            // 
            // amountInWordsField
            // 
            this.amountInWordsField.DataMember = "InvoiceClientDTO.Details";
            this.amountInWordsField.Expression = "[NetAmount]";
            this.amountInWordsField.Name = "calculatedField1";
            // 
            // invoiceHeaderGroup
            // 
            this.invoiceHeaderGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryTitleLabel,
            this.footerLabel,
            this.notesTable,
            this.clientNameLabel});
            this.invoiceHeaderGroup.HeightF = 165.6251F;
            this.invoiceHeaderGroup.Level = 2;
            this.invoiceHeaderGroup.Name = "GroupHeader7";
            this.invoiceHeaderGroup.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.headerSubBand});
            // 
            // summaryTitleLabel
            // 
            this.summaryTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LGD_Comment]")});
            this.summaryTitleLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.summaryTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25F, 56.67F);
            this.summaryTitleLabel.Multiline = true;
            this.summaryTitleLabel.Name = "lblComment";
            this.summaryTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryTitleLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.summaryTitleLabel.StylePriority.UseFont = false;
            this.summaryTitleLabel.Text = "lblContactPersonClientDetail";
            // 
            // headerSubBand
            // 
            this.headerSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.clientAddressLabel});
            this.headerSubBand.HeightF = 17.70814F;
            this.headerSubBand.Name = "GroupHeader8";
            // 
            // customerGroupHeader
            // 
            this.customerGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.itemsTable});
            this.customerGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.GetString(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.customerGroupHeader.HeightF = 38.3796F;
            this.customerGroupHeader.Level = 1;
            this.customerGroupHeader.Name = "GroupHeader9";
            this.customerGroupHeader.RepeatEveryPage = true;
            // 
            // reportParameterThree
            // 
            this.reportParameterThree.Description = "StationIDFilter";
            this.reportParameterThree.Name = "StationIDFilter";
            this.reportParameterThree.Visible = false;
            // 
            // reportParameterFour
            // 
            this.reportParameterFour.Description = "NetAmountFilter";
            this.reportParameterFour.Name = "NetAmountFilter";
            this.reportParameterFour.ValueInfo = "0.00";
            this.reportParameterFour.Visible = false;
            // 
            // InvoiceClientFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.clientGroupHeader,
            this.lineItemsDetailReport,
            this.taxSummaryDetailReport,
            this.itemsGroupFooter,
            this.invoiceHeaderGroup,
            this.customerGroupHeader});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.amountInWordsField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.invoiceDataSource});
            this.DataSource = this.invoiceDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.clientIdParameter,
            this.invoiceDateParameter,
            this.invoiceTotalParameter,
            this.invoiceStatusParameter,
            this.reportParameterOne,
            this.reportParameterTwo,
            this.reportParameterThree,
            this.reportParameterFour});
            this.SnapGridSize = 6F;
            this.Version = "19.1";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.HandleBeforePrint);
            this.AfterPrint += new System.EventHandler(this.ApplyPageWatermarks);
            ((System.ComponentModel.ISupportInitialize)(this.termsRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxSummaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineItemsHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
