namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    
    public partial class InvoicePatient : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable {
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatient));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.labelCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSubtitle = new DevExpress.XtraReports.UI.XRLabel();
            this.parameterLogoPath = new DevExpress.XtraReports.Parameters.Parameter();
            this.logoPicture = new DevExpress.XtraReports.UI.XRPictureBox();
            this.labelPageFooter = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageInfoNumber = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageInfoCount = new DevExpress.XtraReports.UI.XRPageInfo();
            this.labelFooterNote = new DevExpress.XtraReports.UI.XRLabel();
            this.parameterDateFrom = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterPatientId = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterInvoiceId = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderInvoice = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.richTextComments = new DevExpress.XtraReports.UI.XRRichText();
            this.barCodeInvoice = new DevExpress.XtraReports.UI.XRBarCode();
            this.tableSummary = new DevExpress.XtraReports.UI.XRTable();
            this.rowSummary = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSummaryLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryExtra = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowSummaryTax = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTaxLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTaxValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTaxTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowSignature = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSignature = new DevExpress.XtraReports.UI.XRTableCell();
            this.labelGroupTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.detailReportLines = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailLines = new DevExpress.XtraReports.UI.DetailBand();
            this.tablePayments = new DevExpress.XtraReports.UI.XRTable();
            this.rowPayment = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellPaymentDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.labelPaymentTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPaymentNote = new DevExpress.XtraReports.UI.XRLabel();
            this.cellPaymentMethod = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellPaymentReference = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellPaymentAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellPaymentBalance = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellPaymentStatus = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupHeaderPatient = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.subBandFooter = new DevExpress.XtraReports.UI.SubBand();
            this.groupFooterPatient = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelHeaderLeft = new DevExpress.XtraReports.UI.XRLabel();
            this.labelTotalsCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.groupHeaderDetails = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupFooterDetails = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelHeaderRight = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSignatureCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.dataSourceInvoice = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.labelReference = new DevExpress.XtraReports.UI.XRLabel();
            this.tableNotes = new DevExpress.XtraReports.UI.XRTable();
            this.rowNote = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellNote = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowNoteExtra = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellNoteExtra = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableAddress = new DevExpress.XtraReports.UI.XRTable();
            this.rowAddress = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellAddressLine1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureSignature = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeDivider = new DevExpress.XtraReports.UI.XRShape();
            this.cellAddressLine2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureStamp = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeFrame = new DevExpress.XtraReports.UI.XRShape();
            this.cellAddressCity = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBarcodeLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeBox = new DevExpress.XtraReports.UI.XRShape();
            this.cellAddressPostal = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureWatermark = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeLine = new DevExpress.XtraReports.UI.XRShape();
            this.rowContact = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellContactPhone = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellContactEmail = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowBank = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellBankName = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellBankAccount = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowReference = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellReferenceLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellReferenceValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableDetails = new DevExpress.XtraReports.UI.XRTable();
            this.rowDetail = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellDetailCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailName = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailQuantity = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailPrice = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailTax = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailReportPayments = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailPayments = new DevExpress.XtraReports.UI.DetailBand();
            this.tableLines = new DevExpress.XtraReports.UI.XRTable();
            this.rowLines = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellLineNo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellLineCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellLineDescription = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellLineAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBandNotes = new DevExpress.XtraReports.UI.SubBand();
            this.labelAdjustmentNote = new DevExpress.XtraReports.UI.XRLabel();
            this.groupHeaderTotals = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tableTotals = new DevExpress.XtraReports.UI.XRTable();
            this.rowNotesFooter = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellNotesFooter = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowTotals = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTotalLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalTax = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalDiscount = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterInvoice = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelInvoiceNote = new DevExpress.XtraReports.UI.XRLabel();
            this.parameterPrintDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterUser = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedFieldAmount = new DevExpress.XtraReports.UI.CalculatedField();
            this.groupHeaderPayments = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupHeaderAdjustments = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.labelAdjustmentTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.subBandAdjustments = new DevExpress.XtraReports.UI.SubBand();
            this.richTextFooter = new DevExpress.XtraReports.UI.XRRichText();
            this.parameterShowDetails = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedFieldTax = new DevExpress.XtraReports.UI.CalculatedField();
            this.groupHeaderSummary = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this.richTextComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = "Detail";
            this.detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.HeightF = 25F;
            this.topMarginBand.Name = "TopMargin";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelCaption
            // 
            this.labelCaption.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "IIF(?ReportHeader_Module==\"Billing\", true, false)")});
            this.labelCaption.Font = new DevExpress.Drawing.DXFont("Courier New", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelCaption.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelCaption.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
            this.labelCaption.Name = "LANG_SID";
            this.labelCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelCaption.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.labelCaption.StylePriority.UseFont = false;
            this.labelCaption.StylePriority.UseForeColor = false;
            this.labelCaption.StylePriority.UseTextAlignment = false;
            this.labelCaption.Text = "LANG_SID";
            this.labelCaption.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CTITLE]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "IIF(?ReportHeader_Module==\"Billing\", true, false)")});
            this.labelSubtitle.Font = new DevExpress.Drawing.DXFont("Courier New", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelSubtitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 67.79166F);
            this.labelSubtitle.Name = "CTITLE";
            this.labelSubtitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubtitle.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.labelSubtitle.StylePriority.UseFont = false;
            this.labelSubtitle.StylePriority.UseForeColor = false;
            this.labelSubtitle.StylePriority.UseTextAlignment = false;
            this.labelSubtitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // parameterLogoPath
            // 
            this.parameterLogoPath.Description = "ReportHeader_Title";
            this.parameterLogoPath.Name = "ReportHeader_Title";
            // 
            // logoPicture
            // 
            this.logoPicture.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPicture.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 17.75002F);
            this.logoPicture.Name = "DLLOGO";
            this.logoPicture.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPicture.StylePriority.UseBorders = false;
            // 
            // labelPageFooter
            // 
            this.labelPageFooter.Font = new DevExpress.Drawing.DXFont("Franklin Gothic Medium", 18F);
            this.labelPageFooter.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.labelPageFooter.Name = "PAGEINFO";
            this.labelPageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPageFooter.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.labelPageFooter.StylePriority.UseFont = false;
            this.labelPageFooter.StylePriority.UseTextAlignment = false;
            this.labelPageFooter.Text = "INVOICE";
            this.labelPageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageInfoNumber,
            this.pageInfoCount,
            this.labelFooterNote});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = "BottomMargin";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoNumber
            // 
            this.pageInfoNumber.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.pageInfoNumber.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageInfoNumber.Name = "TITLE";
            this.pageInfoNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoNumber.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageInfoNumber.StylePriority.UseFont = false;
            this.pageInfoNumber.StylePriority.UseTextAlignment = false;
            this.pageInfoNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfoNumber.TextFormatString = "Printed By : {0}";
            // 
            // pageInfoCount
            // 
            this.pageInfoCount.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.pageInfoCount.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageInfoCount.Name = "CDATE";
            this.pageInfoCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoCount.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfoCount.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageInfoCount.StylePriority.UseFont = false;
            this.pageInfoCount.StylePriority.UseTextAlignment = false;
            this.pageInfoCount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoCount.TextFormatString = "Printed Date : {0:d/MM/yyyy h:mm tt}";
            // 
            // labelFooterNote
            // 
            this.labelFooterNote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[INSTNAME_CSID]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[INSTNAME_CSID]")});
            this.labelFooterNote.Font = new DevExpress.Drawing.DXFont("Courier New", 7F);
            this.labelFooterNote.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelFooterNote.LocationFloat = new DevExpress.Utils.PointFloat(1.589457e-05F, 0F);
            this.labelFooterNote.Name = "INSTNAME_CSID";
            this.labelFooterNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterNote.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.labelFooterNote.StylePriority.UseBackColor = false;
            this.labelFooterNote.StylePriority.UseFont = false;
            this.labelFooterNote.StylePriority.UseForeColor = false;
            this.labelFooterNote.StylePriority.UseTextAlignment = false;
            this.labelFooterNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // parameterDateFrom
            // 
            this.parameterDateFrom.Description = "ParameterINSTNAME_CSID";
            this.parameterDateFrom.Name = "ParameterINSTNAME_CSID";
            // 
            // parameterPatientId
            // 
            this.parameterPatientId.Description = "ReportHeader_Module";
            this.parameterPatientId.Name = "ReportHeader_Module";
            // 
            // parameterInvoiceId
            // 
            this.parameterInvoiceId.Description = "ReportHeader_Disclaimer";
            this.parameterInvoiceId.Name = "ReportHeader_Disclaimer";
            // 
            // groupHeaderInvoice
            // 
            this.groupHeaderInvoice.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextComments,
            this.barCodeInvoice,
            this.labelPageFooter,
            this.labelCaption,
            this.labelSubtitle,
            this.logoPicture,
            this.tableSummary});
            this.groupHeaderInvoice.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("REPT_CELL_DESCR", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderInvoice.HeightF = 145.8335F;
            this.groupHeaderInvoice.Level = 2;
            this.groupHeaderInvoice.Name = "GroupHeader3";
            this.groupHeaderInvoice.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.groupHeaderInvoice.RepeatEveryPage = true;
            // 
            // richTextComments
            // 
            this.richTextComments.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[PAT_CONTACT]")});
            this.richTextComments.Font = new DevExpress.Drawing.DXFont("Courier New", 8F);
            this.richTextComments.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
            this.richTextComments.Name = "RichText8";
            this.richTextComments.SerializableRtfString = resources.GetString("RichText8.SerializableRtfString");
            this.richTextComments.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.richTextComments.StylePriority.UseBorderColor = false;
            this.richTextComments.StylePriority.UseFont = false;
            // 
            // barCodeInvoice
            // 
            this.barCodeInvoice.AutoModule = true;
            this.barCodeInvoice.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "DECODE ( [REPT_CELL_DESCR], null, \'\', [PAT_MRN])")});
            this.barCodeInvoice.Font = new DevExpress.Drawing.DXFont("Courier New", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barCodeInvoice.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.barCodeInvoice.Name = "barcodeID";
            this.barCodeInvoice.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barCodeInvoice.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barCodeInvoice.StylePriority.UseFont = false;
            this.barCodeInvoice.StylePriority.UseTextAlignment = false;
            this.barCodeInvoice.Symbology = code128Generator1;
            this.barCodeInvoice.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // tableSummary
            // 
            this.tableSummary.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.tableSummary.Name = "XrTable4";
            this.tableSummary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowSummary,
            this.rowSummaryTax,
            this.rowSignature});
            this.tableSummary.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // rowSummary
            // 
            this.rowSummary.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSummaryLabel,
            this.cellSummaryValue,
            this.cellSummaryExtra});
            this.rowSummary.Name = "XrTableRow3";
            this.rowSummary.Weight = 0.54166660308837891D;
            // 
            // cellSummaryLabel
            // 
            this.cellSummaryLabel.Font = new DevExpress.Drawing.DXFont("Franklin Gothic Medium", 6F);
            this.cellSummaryLabel.Name = "XrTableCell9";
            this.cellSummaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellSummaryLabel.StylePriority.UseFont = false;
            this.cellSummaryLabel.StylePriority.UsePadding = false;
            this.cellSummaryLabel.StylePriority.UseTextAlignment = false;
            this.cellSummaryLabel.Text = "INVOICE";
            this.cellSummaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSummaryLabel.Weight = 1D;
            // 
            // cellSummaryValue
            // 
            this.cellSummaryValue.Font = new DevExpress.Drawing.DXFont("Franklin Gothic Medium", 6F);
            this.cellSummaryValue.Name = "XrTableCell13";
            this.cellSummaryValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellSummaryValue.StylePriority.UseFont = false;
            this.cellSummaryValue.StylePriority.UsePadding = false;
            this.cellSummaryValue.StylePriority.UseTextAlignment = false;
            this.cellSummaryValue.Text = ":";
            this.cellSummaryValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellSummaryValue.Weight = 1D;
            // 
            // cellSummaryExtra
            // 
            this.cellSummaryExtra.Font = new DevExpress.Drawing.DXFont("Franklin Gothic Medium", 6F);
            this.cellSummaryExtra.Name = "INV_NO";
            this.cellSummaryExtra.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellSummaryExtra.StylePriority.UseFont = false;
            this.cellSummaryExtra.StylePriority.UsePadding = false;
            this.cellSummaryExtra.StylePriority.UseTextAlignment = false;
            this.cellSummaryExtra.Text = "INV_NO";
            this.cellSummaryExtra.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSummaryExtra.Weight = 1D;
            // 
            // rowSummaryTax
            // 
            this.rowSummaryTax.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTaxLabel,
            this.cellTaxValue,
            this.cellTaxTotal});
            this.rowSummaryTax.Name = "XrTableRow4";
            this.rowSummaryTax.Weight = 0.68055545806884757D;
            // 
            // cellTaxLabel
            // 
            this.cellTaxLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "\'DATE\'")});
            this.cellTaxLabel.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellTaxLabel.Name = "XrTableCell17";
            this.cellTaxLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellTaxLabel.StylePriority.UseFont = false;
            this.cellTaxLabel.StylePriority.UsePadding = false;
            this.cellTaxLabel.StylePriority.UseTextAlignment = false;
            this.cellTaxLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.cellTaxLabel.Weight = 1D;
            // 
            // cellTaxValue
            // 
            this.cellTaxValue.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "\':\'")});
            this.cellTaxValue.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellTaxValue.Name = "XrTableCell10";
            this.cellTaxValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellTaxValue.StylePriority.UseFont = false;
            this.cellTaxValue.StylePriority.UsePadding = false;
            this.cellTaxValue.StylePriority.UseTextAlignment = false;
            this.cellTaxValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellTaxValue.Weight = 1D;
            // 
            // cellTaxTotal
            // 
            this.cellTaxTotal.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[INV_DATE]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "Iif(IsNullOrEmpty([INV_DATE]), false, true)")});
            this.cellTaxTotal.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellTaxTotal.Name = "INV_DATE";
            this.cellTaxTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellTaxTotal.StylePriority.UseFont = false;
            this.cellTaxTotal.StylePriority.UsePadding = false;
            this.cellTaxTotal.StylePriority.UseTextAlignment = false;
            this.cellTaxTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.cellTaxTotal.Weight = 1D;
            this.cellTaxTotal.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.ApplyStatusWatermark);
            // 
            // rowSignature
            // 
            this.rowSignature.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSignature});
            this.rowSignature.Name = "XrTableRow8";
            this.rowSignature.Weight = 0.4305562591552736D;
            // 
            // cellSignature
            // 
            this.cellSignature.Font = new DevExpress.Drawing.DXFont("Courier New", 5F);
            this.cellSignature.Name = "xrTableCell1";
            this.cellSignature.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellSignature.StylePriority.UseFont = false;
            this.cellSignature.StylePriority.UsePadding = false;
            this.cellSignature.StylePriority.UseTextAlignment = false;
            this.cellSignature.Text = "NEW ACC";
            this.cellSignature.Weight = 3D;
            // 
            // labelGroupTitle
            // 
            this.labelGroupTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[REFERENCENO]")});
            this.labelGroupTitle.Font = new DevExpress.Drawing.DXFont("Courier New", 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelGroupTitle.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 15.67F);
            this.labelGroupTitle.Name = "REFERENCENO";
            this.labelGroupTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelGroupTitle.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.labelGroupTitle.StylePriority.UseFont = false;
            // 
            // detailReportLines
            // 
            this.detailReportLines.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailLines,
            this.groupHeaderPatient,
            this.groupFooterPatient,
            this.groupHeaderDetails,
            this.groupFooterDetails});
            this.detailReportLines.DataMember = "Result";
            this.detailReportLines.DataSource = this.dataSourceInvoice;
            this.detailReportLines.Level = 0;
            this.detailReportLines.Name = "DetailReport";
            // 
            // detailLines
            // 
            this.detailLines.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tablePayments});
            this.detailLines.HeightF = 26.00002F;
            this.detailLines.Name = "Detail3";
            this.detailLines.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncreaseReportDepth);
            // 
            // tablePayments
            // 
            this.tablePayments.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tablePayments.Name = "subTable";
            this.tablePayments.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowPayment});
            this.tablePayments.SizeF = new System.Drawing.SizeF(796.9997F, 26.00002F);
            // 
            // rowPayment
            // 
            this.rowPayment.BackColor = System.Drawing.Color.Transparent;
            this.rowPayment.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellPaymentDate,
            this.cellPaymentMethod,
            this.cellPaymentReference,
            this.cellPaymentAmount,
            this.cellPaymentBalance,
            this.cellPaymentStatus});
            this.rowPayment.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.rowPayment.Name = "subTableRow1";
            this.rowPayment.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.rowPayment.StylePriority.UseBackColor = false;
            this.rowPayment.StylePriority.UseFont = false;
            this.rowPayment.StylePriority.UsePadding = false;
            this.rowPayment.StylePriority.UseTextAlignment = false;
            this.rowPayment.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.rowPayment.Weight = 1.0400009155273438D;
            // 
            // cellPaymentDate
            // 
            this.cellPaymentDate.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelPaymentTitle,
            this.labelPaymentNote});
            this.cellPaymentDate.Font = new DevExpress.Drawing.DXFont("Courier New", 8F);
            this.cellPaymentDate.Multiline = true;
            this.cellPaymentDate.Name = "DETableCell";
            this.cellPaymentDate.StylePriority.UseFont = false;
            this.cellPaymentDate.Weight = 1D;
            // 
            // labelPaymentTitle
            // 
            this.labelPaymentTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PAYMENT_DATE]")});
            this.labelPaymentTitle.Font = new DevExpress.Drawing.DXFont("Courier New", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelPaymentTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.labelPaymentTitle.Name = "labelPaymentTitle";
            this.labelPaymentTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPaymentTitle.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.labelPaymentTitle.StylePriority.UseFont = false;
            this.labelPaymentTitle.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelWhenNested);
            // 
            // labelPaymentNote
            // 
            this.labelPaymentNote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PAYMENT_NOTE]")});
            this.labelPaymentNote.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelPaymentNote.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labelPaymentNote.Name = "labelPaymentNote";
            this.labelPaymentNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPaymentNote.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.labelPaymentNote.StylePriority.UseFont = false;
            this.labelPaymentNote.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelWhenNested);
            // 
            // cellPaymentMethod
            // 
            this.cellPaymentMethod.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[REFERENCENO]")});
            this.cellPaymentMethod.Name = "DETableCell22";
            this.cellPaymentMethod.StylePriority.UseTextAlignment = false;
            this.cellPaymentMethod.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellPaymentMethod.Weight = 0.7402228369731332D;
            // 
            // cellPaymentReference
            // 
            this.cellPaymentReference.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CTITLE]")});
            this.cellPaymentReference.Name = "xrTableCell2";
            this.cellPaymentReference.Weight = 1.8234014412878374D;
            // 
            // cellPaymentAmount
            // 
            this.cellPaymentAmount.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PATFIN_CODE]")});
            this.cellPaymentAmount.Name = "xrTableCell3";
            this.cellPaymentAmount.StylePriority.UseTextAlignment = false;
            this.cellPaymentAmount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellPaymentAmount.Weight = 0.57155573032224431D;
            // 
            // cellPaymentBalance
            // 
            this.cellPaymentBalance.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PATFIN_DESC]")});
            this.cellPaymentBalance.Name = "DETableCell23";
            this.cellPaymentBalance.StylePriority.UseTextAlignment = false;
            this.cellPaymentBalance.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellPaymentBalance.TextFormatString = "';' + {0}';\' ;\'\'";
            this.cellPaymentBalance.Weight = 0.72675010706044477D;
            // 
            // cellPaymentStatus
            // 
            this.cellPaymentStatus.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PAYMENT_STATUS]")});
            this.cellPaymentStatus.Name = "cellPaymentStatus";
            this.cellPaymentStatus.StylePriority.UseTextAlignment = false;
            this.cellPaymentStatus.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellPaymentStatus.TextFormatString = "';' + {0}';\' ;\'\'";
            this.cellPaymentStatus.Weight = 0.8782927213294732D;
            // 
            // groupHeaderPatient
            // 
            this.groupHeaderPatient.Expanded = false;
            this.groupHeaderPatient.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("TYPECOSTING", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderPatient.HeightF = 161.8055F;
            this.groupHeaderPatient.Level = 2;
            this.groupHeaderPatient.Name = "Level2_DetailReportHeader1";
            this.groupHeaderPatient.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBandFooter});
            // 
            // subBandFooter
            // 
            this.subBandFooter.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[IsInPatient] And [CNTSearchInvoice] > 0")});
            this.subBandFooter.HeightF = 15.69444F;
            this.subBandFooter.Name = "Level2_DetailReportHeader1SubBand4";
            // 
            // groupFooterPatient
            // 
            this.groupFooterPatient.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelHeaderLeft,
            this.labelTotalsCaption});
            this.groupFooterPatient.HeightF = 23.00001F;
            this.groupFooterPatient.Name = "Level2_DetailReportHeader1SubBand1";
            // 
            // labelHeaderLeft
            // 
            this.labelHeaderLeft.AutoWidth = true;
            this.labelHeaderLeft.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelHeaderLeft.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.labelHeaderLeft.Name = "Level2_DetailReportHeader1ValueParameter1";
            this.labelHeaderLeft.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderLeft.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.labelHeaderLeft.StylePriority.UseFont = false;
            this.labelHeaderLeft.StylePriority.UseTextAlignment = false;
            this.labelHeaderLeft.Text = "DOCTOR FEES";
            this.labelHeaderLeft.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelTotalsCaption
            // 
            this.labelTotalsCaption.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Format(\'{0:n2}\',Sum([SVALUE]))")});
            this.labelTotalsCaption.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelTotalsCaption.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.labelTotalsCaption.Name = "Level2_DetailReportHeader1ValueParameter";
            this.labelTotalsCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelTotalsCaption.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.labelTotalsCaption.StylePriority.UseFont = false;
            this.labelTotalsCaption.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.labelTotalsCaption.Summary = xrSummary1;
            this.labelTotalsCaption.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.labelTotalsCaption.TextFormatString = "';' + {0}';\' ;\'\'";
            // 
            // groupHeaderDetails
            // 
            this.groupHeaderDetails.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("JOB_CSID_FINAL", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderDetails.HeightF = 0F;
            this.groupHeaderDetails.Name = "DetailReport1_GroupHeader1";
            this.groupHeaderDetails.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetReportDepth);
            // 
            // groupFooterDetails
            // 
            this.groupFooterDetails.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelHeaderRight,
            this.labelSignatureCaption});
            this.groupFooterDetails.HeightF = 23F;
            this.groupFooterDetails.Level = 1;
            this.groupFooterDetails.Name = "DetailReport1_GroupHeader2";
            // 
            // labelHeaderRight
            // 
            this.labelHeaderRight.AutoWidth = true;
            this.labelHeaderRight.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelHeaderRight.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.labelHeaderRight.Name = "xrLabel9";
            this.labelHeaderRight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderRight.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.labelHeaderRight.StylePriority.UseFont = false;
            this.labelHeaderRight.StylePriority.UseTextAlignment = false;
            this.labelHeaderRight.Text = "DOCTOR FEES";
            this.labelHeaderRight.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelSignatureCaption
            // 
            this.labelSignatureCaption.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Format(\'{0:n2}\',Sum([SVALUE]))")});
            this.labelSignatureCaption.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSignatureCaption.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.labelSignatureCaption.Name = "labelSignatureCaption";
            this.labelSignatureCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSignatureCaption.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.labelSignatureCaption.StylePriority.UseFont = false;
            this.labelSignatureCaption.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.labelSignatureCaption.Summary = xrSummary2;
            this.labelSignatureCaption.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.labelSignatureCaption.TextFormatString = "';' + {0}';\' ;\'\'";
            // 
            // dataSourceInvoice
            // 
            this.dataSourceInvoice.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.InvoicePatientDTO);
            this.dataSourceInvoice.Name = "cinvoice";
            // 
            // labelReference
            // 
            this.labelReference.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CDATE]")});
            this.labelReference.Font = new DevExpress.Drawing.DXFont("Courier New", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelReference.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 38.67F);
            this.labelReference.Multiline = true;
            this.labelReference.Name = "xrLabel2";
            this.labelReference.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelReference.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.labelReference.StylePriority.UseFont = false;
            // 
            // tableNotes
            // 
            this.tableNotes.BorderColor = System.Drawing.Color.Silver;
            this.tableNotes.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableNotes.BorderWidth = 0.5F;
            this.tableNotes.LocationFloat = new DevExpress.Utils.PointFloat(431.5086F, 0F);
            this.tableNotes.Name = "mrtable1";
            this.tableNotes.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowNote,
            this.rowNoteExtra,
            this.rowContact,
            this.rowBank,
            this.rowReference});
            this.tableNotes.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.tableNotes.StylePriority.UseBorderColor = false;
            this.tableNotes.StylePriority.UseBorders = false;
            this.tableNotes.StylePriority.UseBorderWidth = false;
            // 
            // rowNote
            // 
            this.rowNote.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellNote});
            this.rowNote.Name = "tableRow2";
            this.rowNote.Weight = 0.6575344218122801D;
            // 
            // cellNote
            // 
            this.cellNote.Font = new DevExpress.Drawing.DXFont("Courier New", 8F);
            this.cellNote.Name = "tableCell2";
            this.cellNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellNote.StylePriority.UseFont = false;
            this.cellNote.StylePriority.UsePadding = false;
            this.cellNote.StylePriority.UseTextAlignment = false;
            this.cellNote.Text = "MR/IC No:";
            this.cellNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellNote.Weight = 2D;
            // 
            // rowNoteExtra
            // 
            this.rowNoteExtra.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellNoteExtra});
            this.rowNoteExtra.Name = "tableRow3";
            this.rowNoteExtra.Weight = 1.4273971266929495D;
            // 
            // cellNoteExtra
            // 
            this.cellNoteExtra.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableAddress});
            this.cellNoteExtra.Name = "tableCell6";
            this.cellNoteExtra.Weight = 2D;
            // 
            // tableAddress
            // 
            this.tableAddress.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.tableAddress.Name = "xrTable10";
            this.tableAddress.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowAddress});
            this.tableAddress.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // rowAddress
            // 
            this.rowAddress.BorderColor = System.Drawing.Color.Transparent;
            this.rowAddress.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellAddressLine1,
            this.cellAddressLine2,
            this.cellAddressCity,
            this.cellAddressPostal});
            this.rowAddress.Name = "xrTableRow14";
            this.rowAddress.StylePriority.UseBorderColor = false;
            this.rowAddress.Weight = 1.546666023763119D;
            // 
            // cellAddressLine1
            // 
            this.cellAddressLine1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureSignature,
            this.shapeDivider});
            this.cellAddressLine1.Name = "xrTableCell16";
            this.cellAddressLine1.Weight = 1D;
            // 
            // pictureSignature
            // 
            this.pictureSignature.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("tableCell3.ImageSource"));
            this.pictureSignature.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.pictureSignature.Name = "tableCell3";
            this.pictureSignature.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureSignature.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeDivider
            // 
            this.shapeDivider.BorderWidth = 1F;
            this.shapeDivider.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.shapeDivider.Name = "xrShape1";
            this.shapeDivider.Shape = shapeRectangle1;
            this.shapeDivider.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeDivider.StylePriority.UseBorderWidth = false;
            // 
            // cellAddressLine2
            // 
            this.cellAddressLine2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureStamp,
            this.shapeFrame});
            this.cellAddressLine2.Name = "tableCell4";
            this.cellAddressLine2.Weight = 1D;
            // 
            // pictureStamp
            // 
            this.pictureStamp.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("DLLOGO2.ImageSource"));
            this.pictureStamp.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 5.333324F);
            this.pictureStamp.Name = "DLLOGO2";
            this.pictureStamp.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureStamp.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeFrame
            // 
            this.shapeFrame.BorderWidth = 1F;
            this.shapeFrame.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.shapeFrame.Name = "XrShape10";
            this.shapeFrame.Shape = shapeRectangle2;
            this.shapeFrame.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeFrame.StylePriority.UseBorderWidth = false;
            // 
            // cellAddressCity
            // 
            this.cellAddressCity.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBarcodeLogo,
            this.shapeBox});
            this.cellAddressCity.Name = "tableCell5";
            this.cellAddressCity.Weight = 1D;
            // 
            // pictureBarcodeLogo
            // 
            this.pictureBarcodeLogo.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("DLLOGO3.ImageSource"));
            this.pictureBarcodeLogo.LocationFloat = new DevExpress.Utils.PointFloat(10.44067F, 5.333324F);
            this.pictureBarcodeLogo.Name = "DLLOGO3";
            this.pictureBarcodeLogo.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBarcodeLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeBox
            // 
            this.shapeBox.BorderWidth = 1F;
            this.shapeBox.LocationFloat = new DevExpress.Utils.PointFloat(63.65155F, 11.99999F);
            this.shapeBox.Name = "XrShape11";
            this.shapeBox.Shape = shapeRectangle3;
            this.shapeBox.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeBox.StylePriority.UseBorderWidth = false;
            // 
            // cellAddressPostal
            // 
            this.cellAddressPostal.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureWatermark,
            this.shapeLine});
            this.cellAddressPostal.Name = "tableCell7";
            this.cellAddressPostal.Weight = 0.98526052567815586D;
            // 
            // pictureWatermark
            // 
            this.pictureWatermark.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("DLLOGO4.ImageSource"));
            this.pictureWatermark.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 5.333324F);
            this.pictureWatermark.Name = "DLLOGO4";
            this.pictureWatermark.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureWatermark.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeLine
            // 
            this.shapeLine.BorderWidth = 1F;
            this.shapeLine.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.shapeLine.Name = "XrShape12";
            this.shapeLine.Shape = shapeRectangle4;
            this.shapeLine.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeLine.StylePriority.UseBorderWidth = false;
            // 
            // rowContact
            // 
            this.rowContact.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellContactPhone,
            this.cellContactEmail});
            this.rowContact.Name = "tableRow1";
            this.rowContact.Weight = 0.9493143069913844D;
            // 
            // cellContactPhone
            // 
            this.cellContactPhone.Font = new DevExpress.Drawing.DXFont("Courier New", 6F);
            this.cellContactPhone.Name = "tableCell8";
            this.cellContactPhone.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellContactPhone.StylePriority.UseFont = false;
            this.cellContactPhone.StylePriority.UsePadding = false;
            this.cellContactPhone.Text = "MR/IC No";
            this.cellContactPhone.Weight = 1D;
            // 
            // cellContactEmail
            // 
            this.cellContactEmail.Font = new DevExpress.Drawing.DXFont("Courier New", 6F);
            this.cellContactEmail.Name = "LICENCENO";
            this.cellContactEmail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellContactEmail.StylePriority.UseFont = false;
            this.cellContactEmail.StylePriority.UsePadding = false;
            this.cellContactEmail.Text = "MR/IC No";
            this.cellContactEmail.Weight = 1D;
            // 
            // rowBank
            // 
            this.rowBank.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellBankName,
            this.cellBankAccount});
            this.rowBank.Name = "rowBank";
            this.rowBank.Weight = 0.9771696386933757D;
            // 
            // cellBankName
            // 
            this.cellBankName.Font = new DevExpress.Drawing.DXFont("Courier New", 6F);
            this.cellBankName.Name = "cellBankName";
            this.cellBankName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellBankName.StylePriority.UseFont = false;
            this.cellBankName.StylePriority.UsePadding = false;
            this.cellBankName.Text = "Bank";
            this.cellBankName.Weight = 1D;
            // 
            // cellBankAccount
            // 
            this.cellBankAccount.Font = new DevExpress.Drawing.DXFont("Courier New", 6F);
            this.cellBankAccount.Name = "cellBankAccount";
            this.cellBankAccount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellBankAccount.StylePriority.UseFont = false;
            this.cellBankAccount.StylePriority.UsePadding = false;
            this.cellBankAccount.Text = "Account No";
            this.cellBankAccount.Weight = 1D;
            // 
            // rowReference
            // 
            this.rowReference.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellReferenceLabel,
            this.cellReferenceValue});
            this.rowReference.Name = "rowReference";
            this.rowReference.Weight = 0.9885845058100102D;
            // 
            // cellReferenceLabel
            // 
            this.cellReferenceLabel.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellReferenceLabel.Name = "cellReferenceLabel";
            this.cellReferenceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.cellReferenceLabel.StylePriority.UseFont = false;
            this.cellReferenceLabel.StylePriority.UsePadding = false;
            this.cellReferenceLabel.StylePriority.UseTextAlignment = false;
            this.cellReferenceLabel.Text = "General";
            this.cellReferenceLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.cellReferenceLabel.Weight = 1D;
            // 
            // cellReferenceValue
            // 
            this.cellReferenceValue.Name = "cellReferenceValue";
            this.cellReferenceValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellReferenceValue.StylePriority.UsePadding = false;
            this.cellReferenceValue.Weight = 1D;
            // 
            // tableDetails
            // 
            this.tableDetails.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
            this.tableDetails.Name = "DElable";
            this.tableDetails.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowDetail});
            this.tableDetails.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
            // 
            // rowDetail
            // 
            this.rowDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.rowDetail.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellDetailCode,
            this.cellDetailName,
            this.cellDetailQuantity,
            this.cellDetailPrice,
            this.cellDetailTotal,
            this.cellDetailTax});
            this.rowDetail.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.rowDetail.Name = "DETableRow";
            this.rowDetail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.rowDetail.StylePriority.UseBackColor = false;
            this.rowDetail.StylePriority.UseFont = false;
            this.rowDetail.StylePriority.UsePadding = false;
            this.rowDetail.StylePriority.UseTextAlignment = false;
            this.rowDetail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.rowDetail.Weight = 1.5351841735839842D;
            // 
            // cellDetailCode
            // 
            this.cellDetailCode.Multiline = true;
            this.cellDetailCode.Name = "cellDetailCode";
            this.cellDetailCode.Text = "Code";
            this.cellDetailCode.Weight = 1D;
            // 
            // cellDetailName
            // 
            this.cellDetailName.Name = "cellDetailName";
            this.cellDetailName.StylePriority.UseTextAlignment = false;
            this.cellDetailName.Text = "Description";
            this.cellDetailName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellDetailName.Weight = 0.7402228369731332D;
            // 
            // cellDetailQuantity
            // 
            this.cellDetailQuantity.Name = "cellDetailQuantity";
            this.cellDetailQuantity.Text = "Quantity";
            this.cellDetailQuantity.Weight = 1.8234014412878374D;
            // 
            // cellDetailPrice
            // 
            this.cellDetailPrice.Name = "cellDetailPrice";
            this.cellDetailPrice.StylePriority.UseTextAlignment = false;
            this.cellDetailPrice.Text = "Price";
            this.cellDetailPrice.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellDetailPrice.Weight = 0.57155573032224431D;
            // 
            // cellDetailTotal
            // 
            this.cellDetailTotal.Name = "cellDetailTotal";
            this.cellDetailTotal.StylePriority.UseTextAlignment = false;
            this.cellDetailTotal.Text = "Total";
            this.cellDetailTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellDetailTotal.Weight = 0.72675010706044477D;
            // 
            // cellDetailTax
            // 
            this.cellDetailTax.Name = "cellDetailTax";
            this.cellDetailTax.StylePriority.UseTextAlignment = false;
            this.cellDetailTax.Text = "Amount";
            this.cellDetailTax.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellDetailTax.Weight = 0.8782927213294732D;
            // 
            // detailReportPayments
            // 
            this.detailReportPayments.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailPayments,
            this.groupHeaderTotals});
            this.detailReportPayments.DataMember = "JCaption";
            this.detailReportPayments.DataSource = this.dataSourceInvoice;
            this.detailReportPayments.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[CNTSearchPatient]")});
            this.detailReportPayments.Level = 1;
            this.detailReportPayments.Name = "Detail1";
            // 
            // detailPayments
            // 
            this.detailPayments.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableLines});
            this.detailPayments.HeightF = 25F;
            this.detailPayments.Name = "Detail2";
            this.detailPayments.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBandNotes});
            // 
            // tableLines
            // 
            this.tableLines.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableLines.Name = "tableLines";
            this.tableLines.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowLines});
            this.tableLines.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // rowLines
            // 
            this.rowLines.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellLineNo,
            this.cellLineCode,
            this.cellLineDescription,
            this.cellLineAmount});
            this.rowLines.Name = "rowLines";
            this.rowLines.Weight = 11.5D;
            // 
            // cellLineNo
            // 
            this.cellLineNo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CONT_CNT]")});
            this.cellLineNo.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F);
            this.cellLineNo.Name = "cellLineNo";
            this.cellLineNo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLineNo.StylePriority.UseFont = false;
            this.cellLineNo.StylePriority.UsePadding = false;
            this.cellLineNo.StylePriority.UseTextAlignment = false;
            this.cellLineNo.Text = "cellLineNo";
            this.cellLineNo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLineNo.Weight = 0.25188916876574308D;
            // 
            // cellLineCode
            // 
            this.cellLineCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CONT_DCNT]")});
            this.cellLineCode.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F);
            this.cellLineCode.Name = "cellLineCode";
            this.cellLineCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLineCode.StylePriority.UseFont = false;
            this.cellLineCode.StylePriority.UsePadding = false;
            this.cellLineCode.StylePriority.UseTextAlignment = false;
            this.cellLineCode.Text = "cellLineCode";
            this.cellLineCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLineCode.Weight = 0.25188916876574308D;
            // 
            // cellLineDescription
            // 
            this.cellLineDescription.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CONT_OCNT]")});
            this.cellLineDescription.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F);
            this.cellLineDescription.Name = "cellLineDescription";
            this.cellLineDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLineDescription.StylePriority.UseFont = false;
            this.cellLineDescription.StylePriority.UsePadding = false;
            this.cellLineDescription.StylePriority.UseTextAlignment = false;
            this.cellLineDescription.Text = "cellLineDescription";
            this.cellLineDescription.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLineDescription.Weight = 0.25188916876574308D;
            // 
            // cellLineAmount
            // 
            this.cellLineAmount.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CONT_TCNT]")});
            this.cellLineAmount.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F);
            this.cellLineAmount.Name = "cellLineAmount";
            this.cellLineAmount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLineAmount.StylePriority.UseFont = false;
            this.cellLineAmount.StylePriority.UsePadding = false;
            this.cellLineAmount.StylePriority.UseTextAlignment = false;
            this.cellLineAmount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellLineAmount.TextFormatString = "';' + {0}';\' ;\'\'";
            this.cellLineAmount.Weight = 0.25188916876574308D;
            // 
            // subBandNotes
            // 
            this.subBandNotes.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelAdjustmentNote});
            this.subBandNotes.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[CNTNotes] > 0")});
            this.subBandNotes.HeightF = 12.99998F;
            this.subBandNotes.Name = "subBandNotes";
            // 
            // labelAdjustmentNote
            // 
            this.labelAdjustmentNote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NOTES]")});
            this.labelAdjustmentNote.Font = new DevExpress.Drawing.DXFont("Courier New", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelAdjustmentNote.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
            this.labelAdjustmentNote.Multiline = true;
            this.labelAdjustmentNote.Name = "labelAdjustmentNote";
            this.labelAdjustmentNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelAdjustmentNote.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
            this.labelAdjustmentNote.StylePriority.UseFont = false;
            this.labelAdjustmentNote.Text = "labelAdjustmentTitle";
            // 
            // groupHeaderTotals
            // 
            this.groupHeaderTotals.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableTotals});
            this.groupHeaderTotals.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("TYPECOSTING", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderTotals.HeightF = 50F;
            this.groupHeaderTotals.Name = "groupHeaderTotals";
            this.groupHeaderTotals.RepeatEveryPage = true;
            // 
            // tableTotals
            // 
            this.tableTotals.BackColor = System.Drawing.Color.Gainsboro;
            this.tableTotals.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableTotals.Name = "tableTotals";
            this.tableTotals.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowNotesFooter,
            this.rowTotals});
            this.tableTotals.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.tableTotals.StylePriority.UseBackColor = false;
            // 
            // rowNotesFooter
            // 
            this.rowNotesFooter.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellNotesFooter});
            this.rowNotesFooter.Name = "rowNotesFooter";
            this.rowNotesFooter.Weight = 11.5D;
            // 
            // cellNotesFooter
            // 
            this.cellNotesFooter.BackColor = System.Drawing.Color.Transparent;
            this.cellNotesFooter.Font = new DevExpress.Drawing.DXFont("Courier New", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellNotesFooter.Name = "cellNotesFooter";
            this.cellNotesFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellNotesFooter.StylePriority.UseBackColor = false;
            this.cellNotesFooter.StylePriority.UseFont = false;
            this.cellNotesFooter.StylePriority.UsePadding = false;
            this.cellNotesFooter.StylePriority.UseTextAlignment = false;
            this.cellNotesFooter.Text = "Summary";
            this.cellNotesFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellNotesFooter.Weight = 1.0075566750629723D;
            // 
            // rowTotals
            // 
            this.rowTotals.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTotalLabel,
            this.cellTotalTax,
            this.cellTotalDiscount,
            this.cellTotalAmount});
            this.rowTotals.Name = "rowTotals";
            this.rowTotals.Weight = 11.5D;
            // 
            // cellTotalLabel
            // 
            this.cellTotalLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.cellTotalLabel.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTotalLabel.Name = "cellTotalLabel";
            this.cellTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTotalLabel.StylePriority.UseBackColor = false;
            this.cellTotalLabel.StylePriority.UseFont = false;
            this.cellTotalLabel.StylePriority.UsePadding = false;
            this.cellTotalLabel.StylePriority.UseTextAlignment = false;
            this.cellTotalLabel.Text = "Total";
            this.cellTotalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellTotalLabel.Weight = 0.25188916876574308D;
            // 
            // cellTotalTax
            // 
            this.cellTotalTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.cellTotalTax.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTotalTax.Name = "cellTotalTax";
            this.cellTotalTax.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTotalTax.StylePriority.UseBackColor = false;
            this.cellTotalTax.StylePriority.UseFont = false;
            this.cellTotalTax.StylePriority.UsePadding = false;
            this.cellTotalTax.StylePriority.UseTextAlignment = false;
            this.cellTotalTax.Text = "Tax";
            this.cellTotalTax.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellTotalTax.Weight = 0.25188916876574308D;
            // 
            // cellTotalDiscount
            // 
            this.cellTotalDiscount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.cellTotalDiscount.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTotalDiscount.Name = "cellTotalDiscount";
            this.cellTotalDiscount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTotalDiscount.StylePriority.UseBackColor = false;
            this.cellTotalDiscount.StylePriority.UseFont = false;
            this.cellTotalDiscount.StylePriority.UsePadding = false;
            this.cellTotalDiscount.StylePriority.UseTextAlignment = false;
            this.cellTotalDiscount.Text = "Discount";
            this.cellTotalDiscount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellTotalDiscount.Weight = 0.25188916876574308D;
            // 
            // cellTotalAmount
            // 
            this.cellTotalAmount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.cellTotalAmount.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTotalAmount.Name = "cellTotalAmount";
            this.cellTotalAmount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTotalAmount.StylePriority.UseBackColor = false;
            this.cellTotalAmount.StylePriority.UseFont = false;
            this.cellTotalAmount.StylePriority.UsePadding = false;
            this.cellTotalAmount.StylePriority.UseTextAlignment = false;
            this.cellTotalAmount.Text = "Amount";
            this.cellTotalAmount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellTotalAmount.Weight = 0.25188916876574308D;
            // 
            // groupFooterInvoice
            // 
            this.groupFooterInvoice.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelInvoiceNote});
            this.groupFooterInvoice.HeightF = 28.125F;
            this.groupFooterInvoice.Name = "groupFooterInvoice";
            // 
            // labelInvoiceNote
            // 
            this.labelInvoiceNote.Font = new DevExpress.Drawing.DXFont("Courier New", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelInvoiceNote.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.labelInvoiceNote.Name = "labelInvoiceNote";
            this.labelInvoiceNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelInvoiceNote.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
            this.labelInvoiceNote.StylePriority.UseFont = false;
            this.labelInvoiceNote.StylePriority.UseTextAlignment = false;
            this.labelInvoiceNote.Text = "Thank You";
            this.labelInvoiceNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // parameterPrintDate
            // 
            this.parameterPrintDate.Name = "NEW_ACCNOCaption";
            this.parameterPrintDate.Type = typeof(bool);
            this.parameterPrintDate.ValueInfo = "False";
            // 
            // parameterUser
            // 
            this.parameterUser.Name = "Parameter1";
            // 
            // calculatedFieldAmount
            // 
            this.calculatedFieldAmount.DataMember = "JCaption";
            this.calculatedFieldAmount.Expression = "[ResultSet_OutputParameter1]";
            this.calculatedFieldAmount.Name = "CCTITLECaption";
            // 
            // groupHeaderPayments
            // 
            this.groupHeaderPayments.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableDetails});
            this.groupHeaderPayments.HeightF = 38.3796F;
            this.groupHeaderPayments.Name = "groupHeaderPayments";
            // 
            // groupHeaderAdjustments
            // 
            this.groupHeaderAdjustments.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelAdjustmentTitle,
            this.labelReference,
            this.labelGroupTitle,
            this.tableNotes});
            this.groupHeaderAdjustments.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("REPT_CELL_DESCR", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderAdjustments.HeightF = 158.3328F;
            this.groupHeaderAdjustments.Level = 1;
            this.groupHeaderAdjustments.Name = "groupHeaderAdjustments";
            this.groupHeaderAdjustments.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBandAdjustments});
            // 
            // labelAdjustmentTitle
            // 
            this.labelAdjustmentTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ADJUSTMENT_NOTE]")});
            this.labelAdjustmentTitle.Font = new DevExpress.Drawing.DXFont("Courier New", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelAdjustmentTitle.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 56.67F);
            this.labelAdjustmentTitle.Multiline = true;
            this.labelAdjustmentTitle.Name = "labelAdjustmentTitle";
            this.labelAdjustmentTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelAdjustmentTitle.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.labelAdjustmentTitle.StylePriority.UseFont = false;
            // 
            // subBandAdjustments
            // 
            this.subBandAdjustments.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextFooter});
            this.subBandAdjustments.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[CNTJCaption] > 0")});
            this.subBandAdjustments.HeightF = 20F;
            this.subBandAdjustments.Name = "DetailReport1_SubBand2";
            // 
            // richTextFooter
            // 
            this.richTextFooter.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "HtmlText", "[JCaption]")});
            this.richTextFooter.Font = new DevExpress.Drawing.DXFont("Franklin Gothic Medium", 9.75F);
            this.richTextFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richTextFooter.Name = "RichText9";
            this.richTextFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextFooter.SerializableRtfString = resources.GetString("RichText9.SerializableRtfString");
            this.richTextFooter.SizeF = new System.Drawing.SizeF(797.0005F, 20F);
            this.richTextFooter.StylePriority.UseFont = false;
            // 
            // parameterShowDetails
            // 
            this.parameterShowDetails.Description = "Group_Header_Display_Bol";
            this.parameterShowDetails.Name = "Group_Header_Display_Bol";
            this.parameterShowDetails.ValueInfo = "False";
            this.parameterShowDetails.Visible = false;
            // 
            // calculatedFieldTax
            // 
            this.calculatedFieldTax.Expression = "[TAX_AMOUNT]";
            this.calculatedFieldTax.Name = "calculatedFieldTax";
            // 
            // groupHeaderSummary
            // 
            this.groupHeaderSummary.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("INV_NO", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderSummary.HeightF = 0F;
            this.groupHeaderSummary.Level = 3;
            this.groupHeaderSummary.Name = "DetailReport1_GroupHeader3";
            // 
            // report
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderInvoice,
            this.detailReportLines,
            this.detailReportPayments,
            this.groupFooterInvoice,
            this.groupHeaderPayments,
            this.groupHeaderAdjustments,
            this.groupHeaderSummary});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedFieldAmount,
            this.calculatedFieldTax});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.dataSourceInvoice});
            this.DataSource = this.dataSourceInvoice;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameterLogoPath,
            this.parameterPatientId,
            this.parameterInvoiceId,
            this.parameterDateFrom,
            this.parameterPrintDate,
            this.parameterUser,
            this.parameterShowDetails});
            this.SnapGridSize = 6F;
            this.Version = "23.2";
            this.AfterPrint += new System.EventHandler(this.ApplyPageWatermarks);
            ((System.ComponentModel.ISupportInitialize)(this.richTextComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
   }
}
