namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress{
    partial class InvoiceClient{
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceClient));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.headerTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.headerSubtitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportParameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.pageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.reportTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportParameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.notesRichText = new DevExpress.XtraReports.UI.XRRichText();
            this.barCode = new DevExpress.XtraReports.UI.XRBarCode();
            this.footerTable = new DevExpress.XtraReports.UI.XRTable();
            this.footerRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerRow3Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportParameter6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.detailReportBand = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailReportDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.lineTable = new DevExpress.XtraReports.UI.XRTable();
            this.lineRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.lineCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lineLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.lineCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.lineLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.lineCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.amountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.groupLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.secondFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.footnoteLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.noteLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.thirdFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.dueDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.termsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lineGroupHeaderBand1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.lineGroupHeaderBand2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.lineGroupHeaderBand3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.dataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.totalsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.taxTable = new DevExpress.XtraReports.UI.XRTable();
            this.taxRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxRow1Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxRow2Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsTable = new DevExpress.XtraReports.UI.XRTable();
            this.totalsRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.picture1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.topRuleShape = new DevExpress.XtraReports.UI.XRShape();
            this.totalsRow1Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.picture2 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.separatorShape = new DevExpress.XtraReports.UI.XRShape();
            this.totalsRow1Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.picture3 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.middleRuleShape = new DevExpress.XtraReports.UI.XRShape();
            this.totalsRow1Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.picture4 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.bottomRuleShape = new DevExpress.XtraReports.UI.XRShape();
            this.totalsRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsRow3Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsRow3Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalsRow4Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalsRow4Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressTable = new DevExpress.XtraReports.UI.XRTable();
            this.addressRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.addressCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.nestedDetailReportBand = new DevExpress.XtraReports.UI.DetailReportBand();
            this.nestedDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.itemsTable = new DevExpress.XtraReports.UI.XRTable();
            this.itemsHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.itemsHeaderCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsHeaderCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsHeaderCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsHeaderCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBand = new DevExpress.XtraReports.UI.SubBand();
            this.balanceLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.itemGroupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupTable = new DevExpress.XtraReports.UI.XRTable();
            this.subBandRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.subBandCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.groupCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.summaryLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportParameter5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            this.customerGroupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.statusLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.lineGroupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.reportParameter7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.footerRichText = new DevExpress.XtraReports.UI.XRRichText();
            ((System.ComponentModel.ISupportInitialize)(this.notesRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerRichText)).BeginInit();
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
            this.topMarginBand.Name = "TopMargin";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // headerTitleLabel
            // 
            this.headerTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO1.Companies].[CompanyName]")});
            this.headerTitleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.headerTitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.headerTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 91.79166F);
            this.headerTitleLabel.Name = "xrLabel29";
            this.headerTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerTitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.headerTitleLabel.StylePriority.UseFont = false;
            this.headerTitleLabel.StylePriority.UseForeColor = false;
            this.headerTitleLabel.StylePriority.UseTextAlignment = false;
            this.headerTitleLabel.Text = "-----------";
            this.headerTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // headerSubtitleLabel
            // 
            this.headerSubtitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Status]")});
            this.headerSubtitleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.headerSubtitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.headerSubtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
            this.headerSubtitleLabel.Name = "xrLabel30";
            this.headerSubtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerSubtitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.headerSubtitleLabel.StylePriority.UseFont = false;
            this.headerSubtitleLabel.StylePriority.UseForeColor = false;
            this.headerSubtitleLabel.StylePriority.UseTextAlignment = false;
            this.headerSubtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // reportParameter1
            // 
            this.reportParameter1.Description = "Parameter1";
            this.reportParameter1.Name = "Parameter1";
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 29.75002F);
            this.logoPictureBox.Name = "xrPictureBox1";
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPictureBox.StylePriority.UseBorders = false;
            // 
            // pageLabel
            // 
            this.pageLabel.Font = new DevExpress.Drawing.DXFont("Arial", 18F);
            this.pageLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.pageLabel.Name = "xrLabel2";
            this.pageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.pageLabel.StylePriority.UseFont = false;
            this.pageLabel.StylePriority.UseTextAlignment = false;
            this.pageLabel.Text = "Invoice";
            this.pageLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.pageLabel.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.OnPrintOnPage);
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.pageCountInfo,
            this.reportTitleLabel});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = "BottomMargin";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageNumberInfo.Name = "xrPageInfo2";
            this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageNumberInfo.TextFormatString = "Page {0} of {1}";
            // 
            // pageCountInfo
            // 
            this.pageCountInfo.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageCountInfo.Name = "xrPageInfo1";
            this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageCountInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageCountInfo.StylePriority.UseFont = false;
            this.pageCountInfo.StylePriority.UseTextAlignment = false;
            this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageCountInfo.TextFormatString = "{0:dd/MM/yyyy HH:mm:ss}";
            // 
            // reportTitleLabel
            // 
            this.reportTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO1.CaptionPrintBottom]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO1.CaptionPrintBottom]")});
            this.reportTitleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F);
            this.reportTitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.reportTitleLabel.Name = "xrLabel14";
            this.reportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.reportTitleLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.reportTitleLabel.StylePriority.UseBackColor = false;
            this.reportTitleLabel.StylePriority.UseFont = false;
            this.reportTitleLabel.StylePriority.UseForeColor = false;
            this.reportTitleLabel.StylePriority.UseTextAlignment = false;
            this.reportTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // reportParameter4
            // 
            this.reportParameter4.Description = "InvoiceStatus";
            this.reportParameter4.Name = "InvoiceStatus";
            // 
            // reportParameter2
            // 
            this.reportParameter2.Description = "CompanyName";
            this.reportParameter2.Name = "CompanyName";
            // 
            // reportParameter3
            // 
            this.reportParameter3.Description = "BarCode";
            this.reportParameter3.Name = "BarCode";
            // 
            // groupHeaderBand
            // 
            this.groupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.notesRichText,
            this.barCode,
            this.pageLabel,
            this.headerTitleLabel,
            this.headerSubtitleLabel,
            this.logoPictureBox,
            this.footerTable});
            this.groupHeaderBand.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Billing_InvoiceID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand.HeightF = 148.9584F;
            this.groupHeaderBand.Level = 3;
            this.groupHeaderBand.Name = "GroupHeader31";
            this.groupHeaderBand.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.groupHeaderBand.RepeatEveryPage = true;
            this.groupHeaderBand.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnSubreportBeforePrint);
            // 
            // notesRichText
            // 
            this.notesRichText.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.notesRichText.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
            this.notesRichText.Name = "xrRichText1";
            this.notesRichText.SerializableRtfString = resources.GetString("xrRichText1.SerializableRtfString");
            this.notesRichText.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.notesRichText.StylePriority.UseBorderColor = false;
            this.notesRichText.StylePriority.UseFont = false;
            // 
            // barCode
            // 
            this.barCode.AutoModule = true;
            this.barCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceNumber]")});
            this.barCode.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barCode.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.barCode.Name = "xrBarCode1";
            this.barCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barCode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barCode.StylePriority.UseFont = false;
            this.barCode.StylePriority.UseTextAlignment = false;
            this.barCode.Symbology = code128Generator1;
            this.barCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // footerTable
            // 
            this.footerTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.footerTable.Name = "xrTable7";
            this.footerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.footerRow1,
            this.footerRow2,
            this.footerRow3});
            this.footerTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // footerRow1
            // 
            this.footerRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerCell1,
            this.footerCell2,
            this.footerCell3});
            this.footerRow1.Name = "xrTableRow24";
            this.footerRow1.Weight = 0.5416666030883789D;
            // 
            // footerCell1
            // 
            this.footerCell1.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.footerCell1.Name = "xrTableCell64";
            this.footerCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerCell1.StylePriority.UseFont = false;
            this.footerCell1.StylePriority.UsePadding = false;
            this.footerCell1.StylePriority.UseTextAlignment = false;
            this.footerCell1.Text = "PLN";
            this.footerCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerCell1.Weight = 1D;
            // 
            // footerCell2
            // 
            this.footerCell2.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.footerCell2.Name = "xrTableCell65";
            this.footerCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerCell2.StylePriority.UseFont = false;
            this.footerCell2.StylePriority.UsePadding = false;
            this.footerCell2.StylePriority.UseTextAlignment = false;
            this.footerCell2.Text = "Details";
            this.footerCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerCell2.Weight = 1D;
            // 
            // footerCell3
            // 
            this.footerCell3.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.footerCell3.Name = "xrTableCell66";
            this.footerCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerCell3.StylePriority.UseFont = false;
            this.footerCell3.StylePriority.UsePadding = false;
            this.footerCell3.StylePriority.UseTextAlignment = false;
            this.footerCell3.Text = "Total Tax";
            this.footerCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerCell3.Weight = 1D;
            // 
            // footerRow2
            // 
            this.footerRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerRow2Cell1,
            this.footerRow2Cell2,
            this.footerRow2Cell3});
            this.footerRow2.Name = "xrTableRow25";
            this.footerRow2.Weight = 0.6805554580688475D;
            // 
            // footerRow2Cell1
            // 
            this.footerRow2Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceNumber]")});
            this.footerRow2Cell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.footerRow2Cell1.Name = "xrTableCell67";
            this.footerRow2Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerRow2Cell1.StylePriority.UseFont = false;
            this.footerRow2Cell1.StylePriority.UsePadding = false;
            this.footerRow2Cell1.StylePriority.UseTextAlignment = false;
            this.footerRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.footerRow2Cell1.Weight = 1D;
            // 
            // footerRow2Cell2
            // 
            this.footerRow2Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.PatientTitleSex]")});
            this.footerRow2Cell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.footerRow2Cell2.Name = "xrTableCell68";
            this.footerRow2Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerRow2Cell2.StylePriority.UseFont = false;
            this.footerRow2Cell2.StylePriority.UsePadding = false;
            this.footerRow2Cell2.StylePriority.UseTextAlignment = false;
            this.footerRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.footerRow2Cell2.Weight = 1D;
            // 
            // footerRow2Cell3
            // 
            this.footerRow2Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceNumber]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceCalculateTaxInfos].product(TaxValue)")});
            this.footerRow2Cell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.footerRow2Cell3.Name = "xrTableCell69";
            this.footerRow2Cell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerRow2Cell3.StylePriority.UseFont = false;
            this.footerRow2Cell3.StylePriority.UsePadding = false;
            this.footerRow2Cell3.StylePriority.UseTextAlignment = false;
            this.footerRow2Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.footerRow2Cell3.Weight = 1D;
            this.footerRow2Cell3.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.SetStatusWatermark);
            // 
            // footerRow3
            // 
            this.footerRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerRow3Cell});
            this.footerRow3.Name = "xrTableRow26";
            this.footerRow3.Weight = 0.4305562591552736D;
            // 
            // footerRow3Cell
            // 
            this.footerRow3Cell.Font = new DevExpress.Drawing.DXFont("Arial", 5F);
            this.footerRow3Cell.Name = "xrTableCell70";
            this.footerRow3Cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.footerRow3Cell.StylePriority.UseFont = false;
            this.footerRow3Cell.StylePriority.UsePadding = false;
            this.footerRow3Cell.StylePriority.UseTextAlignment = false;
            this.footerRow3Cell.Text = " NIP";
            this.footerRow3Cell.Weight = 3D;
            // 
            // reportParameter6
            // 
            this.reportParameter6.Name = "Payment";
            // 
            // groupHeaderLabel
            // 
            this.groupHeaderLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.groupHeaderLabel.Font = new DevExpress.Drawing.DXFont("Arial", 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.groupHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25F, 15.67F);
            this.groupHeaderLabel.Name = "xrLabel1";
            this.groupHeaderLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupHeaderLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.groupHeaderLabel.StylePriority.UseFont = false;
            this.groupHeaderLabel.Text = "xrLabel1";
            // 
            // detailReportBand
            // 
            this.detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailReportDetailBand,
            this.groupFooterBand,
            this.secondFooterBand,
            this.thirdFooterBand,
            this.lineGroupHeaderBand1,
            this.lineGroupHeaderBand2,
            this.lineGroupHeaderBand3});
            this.detailReportBand.DataMember = "Billing._CoreInvoiceParameters";
            this.detailReportBand.DataSource = this.dataSource;
            this.detailReportBand.Level = 0;
            this.detailReportBand.Name = "DetailReport34";
            // 
            // detailReportDetailBand
            // 
            this.detailReportDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lineTable});
            this.detailReportDetailBand.HeightF = 26.00002F;
            this.detailReportDetailBand.Name = "Detail34";
            this.detailReportDetailBand.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPageCounter);
            // 
            // lineTable
            // 
            this.lineTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineTable.Name = "xrTable6";
            this.lineTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.lineRow});
            this.lineTable.SizeF = new System.Drawing.SizeF(796.9998F, 26.00002F);
            // 
            // lineRow
            // 
            this.lineRow.BackColor = System.Drawing.Color.Transparent;
            this.lineRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.lineCell,
            this.lineCell2,
            this.lineCell3,
            this.lineCell4,
            this.lineCell5,
            this.lineCell6,
            this.lineCell7});
            this.lineRow.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.lineRow.Name = "xrTableRow21";
            this.lineRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.lineRow.StylePriority.UseBackColor = false;
            this.lineRow.StylePriority.UseFont = false;
            this.lineRow.StylePriority.UsePadding = false;
            this.lineRow.StylePriority.UseTextAlignment = false;
            this.lineRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lineRow.Weight = 1.0400009155273438D;
            // 
            // lineCell
            // 
            this.lineCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lineLabel1,
            this.lineLabel2});
            this.lineCell.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.lineCell.Multiline = true;
            this.lineCell.Name = "xrTableCell58";
            this.lineCell.StylePriority.UseFont = false;
            this.lineCell.Weight = 1D;
            // 
            // lineLabel1
            // 
            this.lineLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.Surname] + \' \' + [Product.Name]")});
            this.lineLabel1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lineLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.6296F);
            this.lineLabel1.Name = "xrLabel27";
            this.lineLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineLabel1.SizeF = new System.Drawing.SizeF(113.8571F, 18F);
            this.lineLabel1.StylePriority.UseFont = false;
            this.lineLabel1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelRepeatedBand);
            // 
            // lineLabel2
            // 
            this.lineLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.ProductServiceName]")});
            this.lineLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lineLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineLabel2.Name = "xrLabel21";
            this.lineLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineLabel2.SizeF = new System.Drawing.SizeF(113.8571F, 18F);
            this.lineLabel2.StylePriority.UseFont = false;
            this.lineLabel2.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelRepeatedBand);
            // 
            // lineCell2
            // 
            this.lineCell2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lineLabel3,
            this.lineLabel4});
            this.lineCell2.Name = "xrTableCell59";
            this.lineCell2.Weight = 1.2597771630268668D;
            // 
            // lineLabel3
            // 
            this.lineLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.ProductServiceCode]")});
            this.lineLabel3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lineLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineLabel3.Name = "xrLabel20";
            this.lineLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineLabel3.SizeF = new System.Drawing.SizeF(143.4346F, 18.00001F);
            this.lineLabel3.StylePriority.UseFont = false;
            this.lineLabel3.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelRepeatedBand);
            // 
            // lineLabel4
            // 
            this.lineLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.LIS_TypeName]")});
            this.lineLabel4.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lineLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.31481F);
            this.lineLabel4.Name = "xrLabel17";
            this.lineLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineLabel4.SizeF = new System.Drawing.SizeF(143.4346F, 18.00001F);
            this.lineLabel4.StylePriority.UseFont = false;
            this.lineLabel4.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelRepeatedBand);
            // 
            // lineCell3
            // 
            this.lineCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.Quantity]")});
            this.lineCell3.Name = "xrTableCell62";
            this.lineCell3.StylePriority.UseTextAlignment = false;
            this.lineCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lineCell3.Weight = 0.7402228369731332D;
            // 
            // lineCell4
            // 
            this.lineCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.PriceNetto]")});
            this.lineCell4.Name = "xrTableCell63";
            this.lineCell4.Weight = 1.8234014412878374D;
            // 
            // lineCell5
            // 
            this.lineCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.PriceBrutto]")});
            this.lineCell5.Name = "xrTableCell60";
            this.lineCell5.StylePriority.UseTextAlignment = false;
            this.lineCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lineCell5.Weight = 0.5715557303222443D;
            // 
            // lineCell6
            // 
            this.lineCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.lineCell6.Name = "xrTableCell61";
            this.lineCell6.StylePriority.UseTextAlignment = false;
            this.lineCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lineCell6.TextFormatString = "";
            this.lineCell6.Weight = 0.7267501070604448D;
            // 
            // lineCell7
            // 
            this.lineCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Product.PriceBrutto]")});
            this.lineCell7.Name = "xrTableCell57";
            this.lineCell7.StylePriority.UseTextAlignment = false;
            this.lineCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lineCell7.TextFormatString = "";
            this.lineCell7.Weight = 0.8782927213294732D;
            // 
            // groupFooterBand
            // 
            this.groupFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.amountLabel,
            this.groupLabel});
            this.groupFooterBand.HeightF = 23.00001F;
            this.groupFooterBand.Name = "GroupFooter34";
            // 
            // amountLabel
            // 
            this.amountLabel.AutoWidth = true;
            this.amountLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.amountLabel.LocationFloat = new DevExpress.Utils.PointFloat(398.5F, 1.589457E-05F);
            this.amountLabel.Name = "xrLabel24";
            this.amountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.amountLabel.SizeF = new System.Drawing.SizeF(343.6341F, 22.99999F);
            this.amountLabel.StylePriority.UseFont = false;
            this.amountLabel.StylePriority.UseTextAlignment = false;
            this.amountLabel.Text = "Sum Taxed Value (PLN)";
            this.amountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // groupLabel
            // 
            this.groupLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceCalculateTaxInfos].product(TaxValue)")});
            this.groupLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.groupLabel.Name = "xrLabel15";
            this.groupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupLabel.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.groupLabel.StylePriority.UseFont = false;
            this.groupLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.groupLabel.Summary = xrSummary1;
            this.groupLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.groupLabel.TextFormatString = "{0:C}";
            // 
            // secondFooterBand
            // 
            this.secondFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footnoteLabel,
            this.noteLabel});
            this.secondFooterBand.HeightF = 23.79163F;
            this.secondFooterBand.Level = 1;
            this.secondFooterBand.Name = "GroupFooter32";
            // 
            // footnoteLabel
            // 
            this.footnoteLabel.AutoWidth = true;
            this.footnoteLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footnoteLabel.LocationFloat = new DevExpress.Utils.PointFloat(128.7083F, 0F);
            this.footnoteLabel.Name = "xrLabel22";
            this.footnoteLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footnoteLabel.SizeF = new System.Drawing.SizeF(613.9675F, 22.99999F);
            this.footnoteLabel.StylePriority.UseFont = false;
            this.footnoteLabel.StylePriority.UseTextAlignment = false;
            this.footnoteLabel.Text = "Sum (PLN)";
            this.footnoteLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoWidth = true;
            this.noteLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceCalculateTaxInfos].product(TaxValue)")});
            this.noteLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.noteLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.noteLabel.Name = "xrLabel19";
            this.noteLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.noteLabel.SizeF = new System.Drawing.SizeF(54.32428F, 23F);
            this.noteLabel.StylePriority.UseFont = false;
            this.noteLabel.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.noteLabel.Summary = xrSummary2;
            this.noteLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.noteLabel.TextFormatString = "{0:C}";
            this.noteLabel.WordWrap = false;
            // 
            // thirdFooterBand
            // 
            this.thirdFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.dueDateLabel,
            this.termsLabel});
            this.thirdFooterBand.HeightF = 23F;
            this.thirdFooterBand.Level = 2;
            this.thirdFooterBand.Name = "GroupFooter33";
            // 
            // dueDateLabel
            // 
            this.dueDateLabel.AutoWidth = true;
            this.dueDateLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.dueDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(128.7083F, 0F);
            this.dueDateLabel.Name = "xrLabel25";
            this.dueDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.dueDateLabel.SizeF = new System.Drawing.SizeF(613.4258F, 22.99999F);
            this.dueDateLabel.StylePriority.UseFont = false;
            this.dueDateLabel.StylePriority.UseTextAlignment = false;
            this.dueDateLabel.Text = "Sum (PLN)";
            this.dueDateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // termsLabel
            // 
            this.termsLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceCalculateTaxInfos].product(TaxValue)")});
            this.termsLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.termsLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.termsLabel.Name = "xrLabel23";
            this.termsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.termsLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.termsLabel.StylePriority.UseFont = false;
            this.termsLabel.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.termsLabel.Summary = xrSummary3;
            this.termsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.termsLabel.TextFormatString = "";
            // 
            // lineGroupHeaderBand1
            // 
            this.lineGroupHeaderBand1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("_ProductCalculatedTaxInfos.product(TaxValue)", DevExpress.XtraReports.UI.XRColumnSortOrder.Descending)});
            this.lineGroupHeaderBand1.HeightF = 0F;
            this.lineGroupHeaderBand1.Name = "GroupHeader32";
            this.lineGroupHeaderBand1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPageCounter);
            // 
            // lineGroupHeaderBand2
            // 
            this.lineGroupHeaderBand2.Expanded = false;
            this.lineGroupHeaderBand2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("product.Position", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("Patient_LastName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.lineGroupHeaderBand2.HeightF = 0F;
            this.lineGroupHeaderBand2.Level = 1;
            this.lineGroupHeaderBand2.Name = "GroupHeader33";
            // 
            // lineGroupHeaderBand3
            // 
            this.lineGroupHeaderBand3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Billing_InvoiceID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.lineGroupHeaderBand3.HeightF = 0F;
            this.lineGroupHeaderBand3.Level = 2;
            this.lineGroupHeaderBand3.Name = "GroupHeader34";
            // 
            // dataSource
            // 
            this.dataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.InvoiceClientDTO);
            this.dataSource.Name = "invoiceClient";
            // 
            // totalsLabel
            // 
            this.totalsLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceNumber]")});
            this.totalsLabel.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.totalsLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25F, 38.67F);
            this.totalsLabel.Multiline = true;
            this.totalsLabel.Name = "xrLabel3";
            this.totalsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.totalsLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.totalsLabel.StylePriority.UseFont = false;
            this.totalsLabel.Text = "xrLabel3";
            // 
            // taxTable
            // 
            this.taxTable.BorderColor = System.Drawing.Color.Silver;
            this.taxTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.taxTable.BorderWidth = 0.5F;
            this.taxTable.LocationFloat = new DevExpress.Utils.PointFloat(426.5084F, 0F);
            this.taxTable.Name = "xrTable1";
            this.taxTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.taxRow1,
            this.taxRow2,
            this.totalsRow2,
            this.totalsRow3,
            this.totalsRow4});
            this.taxTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.taxTable.StylePriority.UseBorderColor = false;
            this.taxTable.StylePriority.UseBorders = false;
            this.taxTable.StylePriority.UseBorderWidth = false;
            // 
            // taxRow1
            // 
            this.taxRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxRow1Cell});
            this.taxRow1.Name = "xrTableRow29";
            this.taxRow1.Weight = 0.6575344218122801D;
            // 
            // taxRow1Cell
            // 
            this.taxRow1Cell.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.taxRow1Cell.Name = "xrTableCell71";
            this.taxRow1Cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.taxRow1Cell.StylePriority.UseFont = false;
            this.taxRow1Cell.StylePriority.UsePadding = false;
            this.taxRow1Cell.StylePriority.UseTextAlignment = false;
            this.taxRow1Cell.Text = " | CLIENT | |";
            this.taxRow1Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.taxRow1Cell.Weight = 2D;
            // 
            // taxRow2
            // 
            this.taxRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxRow2Cell});
            this.taxRow2.Name = "xrTableRow30";
            this.taxRow2.Weight = 1.4273971266929495D;
            // 
            // taxRow2Cell
            // 
            this.taxRow2Cell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.totalsTable});
            this.taxRow2Cell.Name = "xrTableCell72";
            this.taxRow2Cell.Weight = 2D;
            // 
            // totalsTable
            // 
            this.totalsTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.totalsTable.Name = "xrTable2";
            this.totalsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.totalsRow1});
            this.totalsTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // totalsRow1
            // 
            this.totalsRow1.BorderColor = System.Drawing.Color.Transparent;
            this.totalsRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsRow1Cell1,
            this.totalsRow1Cell2,
            this.totalsRow1Cell3,
            this.totalsRow1Cell4});
            this.totalsRow1.Name = "xrTableRow36";
            this.totalsRow1.StylePriority.UseBorderColor = false;
            this.totalsRow1.Weight = 1.546666023763119D;
            // 
            // totalsRow1Cell1
            // 
            this.totalsRow1Cell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.picture1,
            this.topRuleShape});
            this.totalsRow1Cell1.Name = "xrTableCell76";
            this.totalsRow1Cell1.Weight = 1D;
            // 
            // picture1
            // 
            this.picture1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
            this.picture1.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.picture1.Name = "xrPictureBox2";
            this.picture1.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.picture1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // topRuleShape
            // 
            this.topRuleShape.BorderWidth = 1F;
            this.topRuleShape.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.topRuleShape.Name = "xrShape1";
            this.topRuleShape.Shape = shapeRectangle1;
            this.topRuleShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.topRuleShape.StylePriority.UseBorderWidth = false;
            // 
            // totalsRow1Cell2
            // 
            this.totalsRow1Cell2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.picture2,
            this.separatorShape});
            this.totalsRow1Cell2.Name = "xrTableCell77";
            this.totalsRow1Cell2.Weight = 1D;
            // 
            // picture2
            // 
            this.picture2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox3.ImageSource"));
            this.picture2.LocationFloat = new DevExpress.Utils.PointFloat(9.999969F, 5.333324F);
            this.picture2.Name = "xrPictureBox3";
            this.picture2.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.picture2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // separatorShape
            // 
            this.separatorShape.BorderWidth = 1F;
            this.separatorShape.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.separatorShape.Name = "xrShape2";
            this.separatorShape.Shape = shapeRectangle2;
            this.separatorShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.separatorShape.StylePriority.UseBorderWidth = false;
            // 
            // totalsRow1Cell3
            // 
            this.totalsRow1Cell3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.picture3,
            this.middleRuleShape});
            this.totalsRow1Cell3.Name = "xrTableCell78";
            this.totalsRow1Cell3.Weight = 1D;
            // 
            // picture3
            // 
            this.picture3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox4.ImageSource"));
            this.picture3.LocationFloat = new DevExpress.Utils.PointFloat(6.389872F, 5.333324F);
            this.picture3.Name = "xrPictureBox4";
            this.picture3.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.picture3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // middleRuleShape
            // 
            this.middleRuleShape.BorderWidth = 1F;
            this.middleRuleShape.LocationFloat = new DevExpress.Utils.PointFloat(60.4407F, 11.99999F);
            this.middleRuleShape.Name = "xrShape3";
            this.middleRuleShape.Shape = shapeRectangle3;
            this.middleRuleShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.middleRuleShape.StylePriority.UseBorderWidth = false;
            // 
            // totalsRow1Cell4
            // 
            this.totalsRow1Cell4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.picture4,
            this.bottomRuleShape});
            this.totalsRow1Cell4.Name = "xrTableCell79";
            this.totalsRow1Cell4.Weight = 0.9852605256781558D;
            // 
            // picture4
            // 
            this.picture4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox5.ImageSource"));
            this.picture4.LocationFloat = new DevExpress.Utils.PointFloat(9.999911F, 5.333324F);
            this.picture4.Name = "xrPictureBox5";
            this.picture4.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.picture4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // bottomRuleShape
            // 
            this.bottomRuleShape.BorderWidth = 1F;
            this.bottomRuleShape.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.bottomRuleShape.Name = "xrShape4";
            this.bottomRuleShape.Shape = shapeRectangle4;
            this.bottomRuleShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.bottomRuleShape.StylePriority.UseBorderWidth = false;
            // 
            // totalsRow2
            // 
            this.totalsRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsRow2Cell1,
            this.totalsRow2Cell2});
            this.totalsRow2.Name = "xrTableRow37";
            this.totalsRow2.Weight = 0.9493143069913844D;
            // 
            // totalsRow2Cell1
            // 
            this.totalsRow2Cell1.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.totalsRow2Cell1.Name = "xrTableCell80";
            this.totalsRow2Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsRow2Cell1.StylePriority.UseFont = false;
            this.totalsRow2Cell1.StylePriority.UsePadding = false;
            this.totalsRow2Cell1.Text = "Doctor";
            this.totalsRow2Cell1.Weight = 1D;
            // 
            // totalsRow2Cell2
            // 
            this.totalsRow2Cell2.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.totalsRow2Cell2.Name = "xrTableCell81";
            this.totalsRow2Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsRow2Cell2.StylePriority.UseFont = false;
            this.totalsRow2Cell2.StylePriority.UsePadding = false;
            this.totalsRow2Cell2.Text = "Patient";
            this.totalsRow2Cell2.Weight = 1D;
            // 
            // totalsRow3
            // 
            this.totalsRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsRow3Cell1,
            this.totalsRow3Cell2});
            this.totalsRow3.Name = "xrTableRow38";
            this.totalsRow3.Weight = 0.9771696386933757D;
            // 
            // totalsRow3Cell1
            // 
            this.totalsRow3Cell1.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.totalsRow3Cell1.Name = "xrTableCell82";
            this.totalsRow3Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsRow3Cell1.StylePriority.UseFont = false;
            this.totalsRow3Cell1.StylePriority.UsePadding = false;
            this.totalsRow3Cell1.Text = "Invoice number";
            this.totalsRow3Cell1.Weight = 1D;
            // 
            // totalsRow3Cell2
            // 
            this.totalsRow3Cell2.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.totalsRow3Cell2.Name = "xrTableCell83";
            this.totalsRow3Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalsRow3Cell2.StylePriority.UseFont = false;
            this.totalsRow3Cell2.StylePriority.UsePadding = false;
            this.totalsRow3Cell2.Text = "Payment method";
            this.totalsRow3Cell2.Weight = 1D;
            // 
            // totalsRow4
            // 
            this.totalsRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalsRow4Cell1,
            this.totalsRow4Cell2});
            this.totalsRow4.Name = "xrTableRow39";
            this.totalsRow4.Weight = 0.9885845058100102D;
            // 
            // totalsRow4Cell1
            // 
            this.totalsRow4Cell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalsRow4Cell1.Name = "xrTableCell84";
            this.totalsRow4Cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.totalsRow4Cell1.StylePriority.UseFont = false;
            this.totalsRow4Cell1.StylePriority.UsePadding = false;
            this.totalsRow4Cell1.StylePriority.UseTextAlignment = false;
            this.totalsRow4Cell1.Text = "xrTableCell84";
            this.totalsRow4Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.totalsRow4Cell1.Weight = 1D;
            // 
            // totalsRow4Cell2
            // 
            this.totalsRow4Cell2.Name = "xrTableCell85";
            this.totalsRow4Cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalsRow4Cell2.StylePriority.UsePadding = false;
            this.totalsRow4Cell2.Weight = 1D;
            // 
            // addressTable
            // 
            this.addressTable.LocationFloat = new DevExpress.Utils.PointFloat(0.000222524F, 0F);
            this.addressTable.Name = "xrTable3";
            this.addressTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.addressRow});
            this.addressTable.SizeF = new System.Drawing.SizeF(796.9998F, 38.3796F);
            // 
            // addressRow
            // 
            this.addressRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.addressRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.addressCell1,
            this.addressCell2,
            this.addressCell3,
            this.addressCell4,
            this.addressCell5,
            this.addressCell6,
            this.addressCell7});
            this.addressRow.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.addressRow.Name = "xrTableRow31";
            this.addressRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.addressRow.StylePriority.UseBackColor = false;
            this.addressRow.StylePriority.UseFont = false;
            this.addressRow.StylePriority.UsePadding = false;
            this.addressRow.StylePriority.UseTextAlignment = false;
            this.addressRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.addressRow.Weight = 1.5351841735839842D;
            // 
            // addressCell1
            // 
            this.addressCell1.Multiline = true;
            this.addressCell1.Name = "xrTableCell73";
            this.addressCell1.Text = "Description";
            this.addressCell1.Weight = 1D;
            // 
            // addressCell2
            // 
            this.addressCell2.Name = "xrTableCell74";
            this.addressCell2.Text = "Identification symbol";
            this.addressCell2.Weight = 1.2597771630268668D;
            // 
            // addressCell3
            // 
            this.addressCell3.Name = "xrTableCell75";
            this.addressCell3.StylePriority.UseTextAlignment = false;
            this.addressCell3.Text = "Qty";
            this.addressCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.addressCell3.Weight = 0.7402228369731332D;
            // 
            // addressCell4
            // 
            this.addressCell4.Name = "xrTableCell86";
            this.addressCell4.Text = "Net price";
            this.addressCell4.Weight = 1.8234014412878374D;
            // 
            // addressCell5
            // 
            this.addressCell5.Name = "addressCell5";
            this.addressCell5.StylePriority.UseTextAlignment = false;
            this.addressCell5.Text = "Tax rate";
            this.addressCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.addressCell5.Weight = 0.5715557303222443D;
            // 
            // addressCell6
            // 
            this.addressCell6.Name = "addressCell6";
            this.addressCell6.StylePriority.UseTextAlignment = false;
            this.addressCell6.Text = "Net worth";
            this.addressCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.addressCell6.Weight = 0.7267501070604448D;
            // 
            // addressCell7
            // 
            this.addressCell7.Name = "addressCell7";
            this.addressCell7.StylePriority.UseTextAlignment = false;
            this.addressCell7.Text = "Gross worth";
            this.addressCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.addressCell7.Weight = 0.8782927213294732D;
            // 
            // nestedDetailReportBand
            // 
            this.nestedDetailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.nestedDetailBand,
            this.itemGroupHeaderBand});
            this.nestedDetailReportBand.DataMember = "Billing._Invoice";
            this.nestedDetailReportBand.DataSource = this.dataSource;
            this.nestedDetailReportBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Operator", "[Parameters.BillingStatement] ? \'Exclusive\': \'Or\'")});
            this.nestedDetailReportBand.Level = 1;
            this.nestedDetailReportBand.Name = "DetailReport31";
            // 
            // nestedDetailBand
            // 
            this.nestedDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.itemsTable});
            this.nestedDetailBand.HeightF = 25F;
            this.nestedDetailBand.Name = "Detail31";
            this.nestedDetailBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBand});
            // 
            // itemsTable
            // 
            this.itemsTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.itemsTable.Name = "xrTable5";
            this.itemsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.itemsHeaderRow});
            this.itemsTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // itemsHeaderRow
            // 
            this.itemsHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.itemsHeaderCell1,
            this.itemsHeaderCell2,
            this.itemsHeaderCell3,
            this.itemsHeaderCell4});
            this.itemsHeaderRow.Name = "xrTableRow34";
            this.itemsHeaderRow.Weight = 11.5D;
            // 
            // itemsHeaderCell1
            // 
            this.itemsHeaderCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Billing_InvoiceID] > 1 ? \'PART OF INVOICE\' : \'INVOICE\'")});
            this.itemsHeaderCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.itemsHeaderCell1.Name = "xrTableCell89";
            this.itemsHeaderCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemsHeaderCell1.StylePriority.UseFont = false;
            this.itemsHeaderCell1.StylePriority.UsePadding = false;
            this.itemsHeaderCell1.StylePriority.UseTextAlignment = false;
            this.itemsHeaderCell1.Text = "xrTableCell89";
            this.itemsHeaderCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemsHeaderCell1.Weight = 0.2518891687657431D;
            // 
            // itemsHeaderCell2
            // 
            this.itemsHeaderCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Billing_InvoiceNumber]")});
            this.itemsHeaderCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.itemsHeaderCell2.Name = "xrTableCell90";
            this.itemsHeaderCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemsHeaderCell2.StylePriority.UseFont = false;
            this.itemsHeaderCell2.StylePriority.UsePadding = false;
            this.itemsHeaderCell2.StylePriority.UseTextAlignment = false;
            this.itemsHeaderCell2.Text = "xrTableCell90";
            this.itemsHeaderCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemsHeaderCell2.Weight = 0.2518891687657431D;
            // 
            // itemsHeaderCell3
            // 
            this.itemsHeaderCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Billing_InvoiceCode]")});
            this.itemsHeaderCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.itemsHeaderCell3.Name = "xrTableCell91";
            this.itemsHeaderCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemsHeaderCell3.StylePriority.UseFont = false;
            this.itemsHeaderCell3.StylePriority.UsePadding = false;
            this.itemsHeaderCell3.StylePriority.UseTextAlignment = false;
            this.itemsHeaderCell3.Text = "xrTableCell91";
            this.itemsHeaderCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemsHeaderCell3.Weight = 0.2518891687657431D;
            // 
            // itemsHeaderCell4
            // 
            this.itemsHeaderCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Billing_InvoiceTotalTaxed]")});
            this.itemsHeaderCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.itemsHeaderCell4.Name = "xrTableCell92";
            this.itemsHeaderCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemsHeaderCell4.StylePriority.UseFont = false;
            this.itemsHeaderCell4.StylePriority.UsePadding = false;
            this.itemsHeaderCell4.StylePriority.UseTextAlignment = false;
            this.itemsHeaderCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.itemsHeaderCell4.TextFormatString = "";
            this.itemsHeaderCell4.Weight = 0.2518891687657431D;
            // 
            // subBand
            // 
            this.subBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.balanceLabel});
            this.subBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Operator", "")});
            this.subBand.HeightF = 12.99998F;
            this.subBand.Name = "SubBand1";
            // 
            // balanceLabel
            // 
            this.balanceLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.balanceLabel.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.balanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
            this.balanceLabel.Multiline = true;
            this.balanceLabel.Name = "xrLabel31";
            this.balanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceLabel.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
            this.balanceLabel.StylePriority.UseFont = false;
            this.balanceLabel.Text = "xrLabel32";
            // 
            // itemGroupHeaderBand
            // 
            this.itemGroupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.groupTable});
            this.itemGroupHeaderBand.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("_Product.DeliveryDate", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.itemGroupHeaderBand.HeightF = 50F;
            this.itemGroupHeaderBand.Name = "GroupHeader21";
            this.itemGroupHeaderBand.RepeatEveryPage = true;
            // 
            // groupTable
            // 
            this.groupTable.BackColor = System.Drawing.Color.Gainsboro;
            this.groupTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.groupTable.Name = "xrTable4";
            this.groupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.subBandRow,
            this.groupRow});
            this.groupTable.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.groupTable.StylePriority.UseBackColor = false;
            // 
            // subBandRow
            // 
            this.subBandRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subBandCell});
            this.subBandRow.Name = "xrTableRow32";
            this.subBandRow.Weight = 11.5D;
            // 
            // subBandCell
            // 
            this.subBandCell.BackColor = System.Drawing.Color.Transparent;
            this.subBandCell.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subBandCell.Name = "xrTableCell87";
            this.subBandCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subBandCell.StylePriority.UseBackColor = false;
            this.subBandCell.StylePriority.UseFont = false;
            this.subBandCell.StylePriority.UsePadding = false;
            this.subBandCell.StylePriority.UseTextAlignment = false;
            this.subBandCell.Text = "";
            this.subBandCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.subBandCell.Weight = 1.0075566750629723D;
            // 
            // groupRow
            // 
            this.groupRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.groupCell1,
            this.groupCell2,
            this.groupCell3,
            this.groupCell4});
            this.groupRow.Name = "xrTableRow33";
            this.groupRow.Weight = 11.5D;
            // 
            // groupCell1
            // 
            this.groupCell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.groupCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupCell1.Name = "xrTableCell88";
            this.groupCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCell1.StylePriority.UseBackColor = false;
            this.groupCell1.StylePriority.UseFont = false;
            this.groupCell1.StylePriority.UsePadding = false;
            this.groupCell1.StylePriority.UseTextAlignment = false;
            this.groupCell1.Text = "";
            this.groupCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.groupCell1.Weight = 0.2518891687657431D;
            // 
            // groupCell2
            // 
            this.groupCell2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.groupCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupCell2.Name = "xrTableCell93";
            this.groupCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCell2.StylePriority.UseBackColor = false;
            this.groupCell2.StylePriority.UseFont = false;
            this.groupCell2.StylePriority.UsePadding = false;
            this.groupCell2.StylePriority.UseTextAlignment = false;
            this.groupCell2.Text = "";
            this.groupCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.groupCell2.Weight = 0.2518891687657431D;
            // 
            // groupCell3
            // 
            this.groupCell3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.groupCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupCell3.Name = "xrTableCell94";
            this.groupCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCell3.StylePriority.UseBackColor = false;
            this.groupCell3.StylePriority.UseFont = false;
            this.groupCell3.StylePriority.UsePadding = false;
            this.groupCell3.StylePriority.UseTextAlignment = false;
            this.groupCell3.Text = "";
            this.groupCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.groupCell3.Weight = 0.2518891687657431D;
            // 
            // groupCell4
            // 
            this.groupCell4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.groupCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupCell4.Name = "xrTableCell95";
            this.groupCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCell4.StylePriority.UseBackColor = false;
            this.groupCell4.StylePriority.UseFont = false;
            this.groupCell4.StylePriority.UsePadding = false;
            this.groupCell4.StylePriority.UseTextAlignment = false;
            this.groupCell4.Text = "Gross worth";
            this.groupCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.groupCell4.Weight = 0.2518891687657431D;
            // 
            // summaryFooterBand
            // 
            this.summaryFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryLabel});
            this.summaryFooterBand.HeightF = 28.125F;
            this.summaryFooterBand.Name = "GroupFooter31";
            // 
            // summaryLabel
            // 
            this.summaryLabel.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryLabel.LocationFloat = new DevExpress.Utils.PointFloat(431.5085F, 0F);
            this.summaryLabel.Name = "xrLabel28";
            this.summaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel.SizeF = new System.Drawing.SizeF(365.4914F, 23F);
            this.summaryLabel.StylePriority.UseFont = false;
            this.summaryLabel.StylePriority.UseTextAlignment = false;
            this.summaryLabel.Text = "";
            this.summaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // reportParameter5
            // 
            this.reportParameter5.Name = "QuantityIsNotZero";
            this.reportParameter5.Type = typeof(bool);
            this.reportParameter5.ValueInfo = "False";
            // 
            // calculatedField
            // 
            this.calculatedField.DataMember = "Billing._Invoice";
            this.calculatedField.Expression = "PaymentMethodName + \' \' + Culture";
            this.calculatedField.Name = "calculatedField1";
            // 
            // customerGroupHeaderBand
            // 
            this.customerGroupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.statusLabel,
            this.totalsLabel,
            this.taxTable,
            this.groupHeaderLabel});
            this.customerGroupHeaderBand.HeightF = 165.6251F;
            this.customerGroupHeaderBand.Level = 2;
            this.customerGroupHeaderBand.Name = "GroupHeader51";
            this.customerGroupHeaderBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.customerSubBand});
            // 
            // statusLabel
            // 
            this.statusLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO.Billing_InvoiceCaption]")});
            this.statusLabel.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.statusLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25F, 56.67F);
            this.statusLabel.Multiline = true;
            this.statusLabel.Name = "xrLabel32";
            this.statusLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.statusLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.statusLabel.StylePriority.UseFont = false;
            this.statusLabel.Text = "xrLabel3";
            // 
            // customerSubBand
            // 
            this.customerSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerRichText});
            this.customerSubBand.HeightF = 20F;
            this.customerSubBand.Name = "SubBand2";
            // 
            // lineGroupHeaderBand
            // 
            this.lineGroupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.addressTable});
            this.lineGroupHeaderBand.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("InfoClinicName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.lineGroupHeaderBand.HeightF = 38.3796F;
            this.lineGroupHeaderBand.Level = 1;
            this.lineGroupHeaderBand.Name = "GroupHeader52";
            this.lineGroupHeaderBand.RepeatEveryPage = true;
            // 
            // reportParameter7
            // 
            this.reportParameter7.Description = "PaymentMethod";
            this.reportParameter7.Name = "PaymentMethod";
            this.reportParameter7.ValueInfo = "";
            this.reportParameter7.Visible = false;
            // 
            // footerRichText
            // 
            this.footerRichText.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[InvoiceClientDTO1.CaptionPrintCertificate]")});
            this.footerRichText.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.footerRichText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.footerRichText.Name = "xrRichText2";
            this.footerRichText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerRichText.SerializableRtfString = resources.GetString("xrRichText2.SerializableRtfString");
            this.footerRichText.SizeF = new System.Drawing.SizeF(797.0005F, 20F);
            this.footerRichText.StylePriority.UseFont = false;
            // 
            // InvoiceClient
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderBand,
            this.detailReportBand,
            this.nestedDetailReportBand,
            this.summaryFooterBand,
            this.customerGroupHeaderBand,
            this.lineGroupHeaderBand});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.dataSource});
            this.DataSource = this.dataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.reportParameter1,
            this.reportParameter2,
            this.reportParameter3,
            this.reportParameter4,
            this.reportParameter5,
            this.reportParameter6,
            this.reportParameter7});
            this.SnapGridSize = 6F;
            this.Version = "24.1";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnReportBeforePrint);
            this.AfterPrint += new System.EventHandler(this.ApplyPageWatermarks);
            ((System.ComponentModel.ISupportInitialize)(this.notesRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    } // of class InvoiceClient
} // of namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
