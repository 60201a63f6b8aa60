using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    public partial class InvoicePatientFax : DevExpress.XtraReports.UI.XtraReport, ILogoSettable {

        #region Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatientFax));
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
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.firstParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.pageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.headerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.fourthParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.secondParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.thirdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.invoiceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.balanceLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.richTextNotes = new DevExpress.XtraReports.UI.XRRichText();
            this.barCode = new DevExpress.XtraReports.UI.XRBarCode();
            this.barcodeTable = new DevExpress.XtraReports.UI.XRTable();
            this.barcodeRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.barcodeCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.barcodeCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.barcodeCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.patientLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.dateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.patientDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.patientDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.headerTable = new DevExpress.XtraReports.UI.XRTable();
            this.headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.headerCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.headerCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellFive = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellSix = new DevExpress.XtraReports.UI.XRTableCell();
            this.barcodeGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.addressSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.barcodeGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.addressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.serviceLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.detailGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.detailGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.phoneLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.detailLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.paymentLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.taxTable = new DevExpress.XtraReports.UI.XRTable();
            this.taxTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxSummaryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxSummaryCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeOne = new DevExpress.XtraReports.UI.XRShape();
            this.summaryCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBoxOne = new DevExpress.XtraReports.UI.XRPictureBox();
            this.topShape = new DevExpress.XtraReports.UI.XRShape();
            this.summaryCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBoxTwo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeTwo = new DevExpress.XtraReports.UI.XRShape();
            this.summaryCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBoxThree = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeThree = new DevExpress.XtraReports.UI.XRShape();
            this.notesRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.notesCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.notesCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.balanceCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.paymentCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressTable = new DevExpress.XtraReports.UI.XRTable();
            this.addressRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.addressCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCellFive = new DevExpress.XtraReports.UI.XRTableCell();
            this.addressCellSix = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.itemDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.itemTable = new DevExpress.XtraReports.UI.XRTable();
            this.itemHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.itemCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.lineItemSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.amountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.serviceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.serviceTable = new DevExpress.XtraReports.UI.XRTable();
            this.lineItemRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.lineItemCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.serviceRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.serviceCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.serviceCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.serviceCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.serviceCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.invoiceFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.fifthParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.sixthParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            this.patientGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.accountGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.accountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.accountSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.seventhParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.eighthParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceTable)).BeginInit();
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
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
            this.titleLabel.Name = StringLookup.Get(5941);
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseForeColor = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = StringLookup.Get(5960);
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.footerLabel.ForeColor = System.Drawing.Color.Black;
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 67.79166F);
            this.footerLabel.Name = StringLookup.Get(6107);
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseForeColor = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // firstParameter
            // 
            this.firstParameter.Description = StringLookup.Get(2347);
            this.firstParameter.Name = StringLookup.Get(2347);
            // 
            // pageLabel
            // 
            this.pageLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
            this.pageLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.pageLabel.Name = StringLookup.Get(6314);
            this.pageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.pageLabel.StylePriority.UseFont = false;
            this.pageLabel.StylePriority.UseTextAlignment = false;
            this.pageLabel.Text = StringLookup.Get(19658);
            this.pageLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.pageCountInfo,
            this.headerLabel});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2081F, 0F);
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
            // headerLabel
            // 
            this.headerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.headerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
            this.headerLabel.ForeColor = System.Drawing.Color.Black;
            this.headerLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.headerLabel.Name = StringLookup.Get(6572);
            this.headerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.headerLabel.StylePriority.UseBackColor = false;
            this.headerLabel.StylePriority.UseFont = false;
            this.headerLabel.StylePriority.UseForeColor = false;
            this.headerLabel.StylePriority.UseTextAlignment = false;
            this.headerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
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
            // invoiceGroupHeader
            // 
            this.invoiceGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.balanceLabel,
            this.richTextNotes,
            this.barCode,
            this.pageLabel,
            this.titleLabel,
            this.footerLabel,
            this.barcodeTable});
            this.invoiceGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.invoiceGroupHeader.HeightF = 145.8335F;
            this.invoiceGroupHeader.Level = 3;
            this.invoiceGroupHeader.Name = StringLookup.Get(19675);
            this.invoiceGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            this.invoiceGroupHeader.RepeatEveryPage = true;
            // 
            // balanceLabel
            // 
            this.balanceLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.balanceLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.balanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 10.00001F);
            this.balanceLabel.Multiline = true;
            this.balanceLabel.Name = StringLookup.Get(31673);
            this.balanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceLabel.SizeF = new System.Drawing.SizeF(347.3056F, 57.79165F);
            this.balanceLabel.StylePriority.UseFont = false;
            this.balanceLabel.StylePriority.UseTextAlignment = false;
            this.balanceLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // richTextNotes
            // 
            this.richTextNotes.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(30436))});
            this.richTextNotes.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.richTextNotes.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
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
            // barcodeTable
            // 
            this.barcodeTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.barcodeTable.Name = StringLookup.Get(11692);
            this.barcodeTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.barcodeRow,
            this.totalRow,
            this.taxRow});
            this.barcodeTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // barcodeRow
            // 
            this.barcodeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.barcodeCellOne,
            this.barcodeCellTwo,
            this.barcodeCellThree});
            this.barcodeRow.Name = StringLookup.Get(11855);
            this.barcodeRow.Weight = 0.5416666030883789D;
            // 
            // barcodeCellOne
            // 
            this.barcodeCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.barcodeCellOne.Name = StringLookup.Get(12451);
            this.barcodeCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barcodeCellOne.StylePriority.UseFont = false;
            this.barcodeCellOne.StylePriority.UsePadding = false;
            this.barcodeCellOne.StylePriority.UseTextAlignment = false;
            this.barcodeCellOne.Text = StringLookup.Get(19766);
            this.barcodeCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.barcodeCellOne.Weight = 1D;
            // 
            // barcodeCellTwo
            // 
            this.barcodeCellTwo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.barcodeCellTwo.Name = StringLookup.Get(12632);
            this.barcodeCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barcodeCellTwo.StylePriority.UseFont = false;
            this.barcodeCellTwo.StylePriority.UsePadding = false;
            this.barcodeCellTwo.StylePriority.UseTextAlignment = false;
            this.barcodeCellTwo.Text = StringLookup.Get(19789);
            this.barcodeCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.barcodeCellTwo.Weight = 1D;
            // 
            // barcodeCellThree
            // 
            this.barcodeCellThree.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.barcodeCellThree.Name = StringLookup.Get(12129);
            this.barcodeCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.barcodeCellThree.StylePriority.UseFont = false;
            this.barcodeCellThree.StylePriority.UsePadding = false;
            this.barcodeCellThree.StylePriority.UseTextAlignment = false;
            this.barcodeCellThree.Text = StringLookup.Get(19812);
            this.barcodeCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.barcodeCellThree.Weight = 1D;
            // 
            // totalRow
            // 
            this.totalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalCellOne,
            this.totalCellTwo,
            this.totalCellThree});
            this.totalRow.Name = StringLookup.Get(11709);
            this.totalRow.Weight = 0.6805554580688475D;
            // 
            // totalCellOne
            // 
            this.totalCellOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19831))});
            this.totalCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.totalCellOne.Name = StringLookup.Get(12156);
            this.totalCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalCellOne.StylePriority.UseFont = false;
            this.totalCellOne.StylePriority.UsePadding = false;
            this.totalCellOne.StylePriority.UseTextAlignment = false;
            this.totalCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.totalCellOne.Weight = 1D;
            // 
            // totalCellTwo
            // 
            this.totalCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
            this.totalCellTwo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.totalCellTwo.Name = StringLookup.Get(12337);
            this.totalCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalCellTwo.StylePriority.UseFont = false;
            this.totalCellTwo.StylePriority.UsePadding = false;
            this.totalCellTwo.StylePriority.UseTextAlignment = false;
            this.totalCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.totalCellTwo.Weight = 1D;
            // 
            // totalCellThree
            // 
            this.totalCellThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(27168))});
            this.totalCellThree.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.totalCellThree.Name = StringLookup.Get(16586);
            this.totalCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.totalCellThree.StylePriority.UseFont = false;
            this.totalCellThree.StylePriority.UsePadding = false;
            this.totalCellThree.StylePriority.UseTextAlignment = false;
            this.totalCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.totalCellThree.Weight = 1D;
            this.totalCellThree.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.SetStatusWatermark);
            // 
            // taxRow
            // 
            this.taxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxCell});
            this.taxRow.Name = StringLookup.Get(12659);
            this.taxRow.Weight = 0.4305562591552736D;
            // 
            // taxCell
            // 
            this.taxCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 5F);
            this.taxCell.Name = StringLookup.Get(17102);
            this.taxCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.taxCell.StylePriority.UseFont = false;
            this.taxCell.StylePriority.UsePadding = false;
            this.taxCell.StylePriority.UseTextAlignment = false;
            this.taxCell.Text = StringLookup.Get(19893);
            this.taxCell.Weight = 3D;
            // 
            // patientLabel
            // 
            this.patientLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
            this.patientLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.patientLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 15.67F);
            this.patientLabel.Name = StringLookup.Get(7142);
            this.patientLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.patientLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.patientLabel.StylePriority.UseFont = false;
            // 
            // dateLabel
            // 
            this.dateLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15179))});
            this.dateLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.dateLabel.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
            this.dateLabel.Name = StringLookup.Get(6822);
            this.dateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.dateLabel.SizeF = new System.Drawing.SizeF(796.9998F, 15.69444F);
            this.dateLabel.StylePriority.UseFont = false;
            this.dateLabel.Text = StringLookup.Get(6822);
            // 
            // patientDetailReport
            // 
            this.patientDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.patientDetail,
            this.barcodeGroupHeader,
            this.barcodeGroupFooter,
            this.detailGroupHeader,
            this.detailGroupFooter});
            this.patientDetailReport.DataMember = StringLookup.Get(19942);
            this.patientDetailReport.DataSource = this.objectDataSource;
            this.patientDetailReport.Level = 0;
            this.patientDetailReport.Name = StringLookup.Get(8227);
            // 
            // patientDetail
            // 
            this.patientDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.headerTable});
            this.patientDetail.HeightF = 26.00002F;
            this.patientDetail.Name = StringLookup.Get(8252);
            this.patientDetail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPrintCount);
            // 
            // headerTable
            // 
            this.headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.headerTable.Name = StringLookup.Get(19965);
            this.headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.headerRow});
            this.headerTable.SizeF = new System.Drawing.SizeF(796.9997F, 26.00002F);
            // 
            // headerRow
            // 
            this.headerRow.BackColor = System.Drawing.Color.Transparent;
            this.headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerCellOne,
            this.headerCellTwo,
            this.headerCellThree,
            this.headerCellFour,
            this.headerCellFive,
            this.headerCellSix});
            this.headerRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.headerRow.Name = StringLookup.Get(18566);
            this.headerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.headerRow.StylePriority.UseBackColor = false;
            this.headerRow.StylePriority.UseFont = false;
            this.headerRow.StylePriority.UsePadding = false;
            this.headerRow.StylePriority.UseTextAlignment = false;
            this.headerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerRow.Weight = 1.0400009155273438D;
            // 
            // headerCellOne
            // 
            this.headerCellOne.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.invoiceNumberLabel,
            this.invoiceDateLabel});
            this.headerCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.headerCellOne.Multiline = true;
            this.headerCellOne.Name = StringLookup.Get(19982);
            this.headerCellOne.StylePriority.UseFont = false;
            this.headerCellOne.Weight = 1D;
            // 
            // invoiceNumberLabel
            // 
            this.invoiceNumberLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20009))});
            this.invoiceNumberLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.invoiceNumberLabel.Name = StringLookup.Get(7338);
            this.invoiceNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceNumberLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.invoiceNumberLabel.StylePriority.UseFont = false;
            this.invoiceNumberLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExcessPrinting);
            // 
            // invoiceDateLabel
            // 
            this.invoiceDateLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050))});
            this.invoiceDateLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.invoiceDateLabel.Name = StringLookup.Get(6778);
            this.invoiceDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceDateLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.invoiceDateLabel.StylePriority.UseFont = false;
            this.invoiceDateLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelExcessPrinting);
            // 
            // headerCellTwo
            // 
            this.headerCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
            this.headerCellTwo.Name = StringLookup.Get(18225);
            this.headerCellTwo.StylePriority.UseTextAlignment = false;
            this.headerCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.headerCellTwo.Weight = 0.7402228369731332D;
            // 
            // headerCellThree
            // 
            this.headerCellThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
            this.headerCellThree.Name = StringLookup.Get(18512);
            this.headerCellThree.Weight = 1.8234014412878374D;
            // 
            // headerCellFour
            // 
            this.headerCellFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
            this.headerCellFour.Name = StringLookup.Get(18431);
            this.headerCellFour.StylePriority.UseTextAlignment = false;
            this.headerCellFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.headerCellFour.Weight = 0.5715557303222443D;
            // 
            // headerCellFive
            // 
            this.headerCellFive.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
            this.headerCellFive.Name = StringLookup.Get(18485);
            this.headerCellFive.StylePriority.UseTextAlignment = false;
            this.headerCellFive.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellFive.TextFormatString = StringLookup.Get(20142);
            this.headerCellFive.Weight = 0.7267501070604448D;
            // 
            // headerCellSix
            // 
            this.headerCellSix.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
            this.headerCellSix.Name = StringLookup.Get(18591);
            this.headerCellSix.StylePriority.UseTextAlignment = false;
            this.headerCellSix.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellSix.TextFormatString = StringLookup.Get(20142);
            this.headerCellSix.Weight = 0.8782927213294732D;
            // 
            // barcodeGroupHeader
            // 
            this.barcodeGroupHeader.Expanded = false;
            this.barcodeGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.barcodeGroupHeader.HeightF = 161.8055F;
            this.barcodeGroupHeader.Level = 2;
            this.barcodeGroupHeader.Name = StringLookup.Get(20191);
            this.barcodeGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.addressSubBand});
            // 
            // addressSubBand
            // 
            this.addressSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.addressSubBand.HeightF = 15.69444F;
            this.addressSubBand.Name = StringLookup.Get(15148);
            // 
            // barcodeGroupFooter
            // 
            this.barcodeGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.addressLabel,
            this.serviceLabel});
            this.barcodeGroupFooter.HeightF = 23.00001F;
            this.barcodeGroupFooter.Name = StringLookup.Get(20230);
            // 
            // addressLabel
            // 
            this.addressLabel.AutoWidth = true;
            this.addressLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.addressLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.addressLabel.Name = StringLookup.Get(7614);
            this.addressLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.addressLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.addressLabel.StylePriority.UseFont = false;
            this.addressLabel.StylePriority.UseTextAlignment = false;
            this.addressLabel.Text = StringLookup.Get(20265);
            this.addressLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // serviceLabel
            // 
            this.serviceLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.serviceLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.serviceLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.serviceLabel.Name = StringLookup.Get(6654);
            this.serviceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.serviceLabel.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.serviceLabel.StylePriority.UseFont = false;
            this.serviceLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.serviceLabel.Summary = xrSummary1;
            this.serviceLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.serviceLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // detailGroupHeader
            // 
            this.detailGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(20345), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.detailGroupHeader.HeightF = 0F;
            this.detailGroupHeader.Name = StringLookup.Get(20360);
            this.detailGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPrintCount);
            // 
            // detailGroupFooter
            // 
            this.detailGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.phoneLabel,
            this.detailLabel});
            this.detailGroupFooter.HeightF = 23F;
            this.detailGroupFooter.Level = 1;
            this.detailGroupFooter.Name = StringLookup.Get(20395);
            // 
            // phoneLabel
            // 
            this.phoneLabel.AutoWidth = true;
            this.phoneLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.phoneLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.phoneLabel.Name = StringLookup.Get(7414);
            this.phoneLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.phoneLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.phoneLabel.StylePriority.UseFont = false;
            this.phoneLabel.StylePriority.UseTextAlignment = false;
            this.phoneLabel.Text = StringLookup.Get(20432);
            this.phoneLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // detailLabel
            // 
            this.detailLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.detailLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.detailLabel.Name = StringLookup.Get(20487);
            this.detailLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.detailLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.detailLabel.StylePriority.UseFont = false;
            this.detailLabel.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.detailLabel.Summary = xrSummary2;
            this.detailLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailLabel.TextFormatString = StringLookup.Get(20142);
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.InvoicePatientDTO);
            this.objectDataSource.Name = StringLookup.Get(10978);
            // 
            // paymentLabel
            // 
            this.paymentLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30485))});
            this.paymentLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.paymentLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 38.67F);
            this.paymentLabel.Multiline = true;
            this.paymentLabel.Name = StringLookup.Get(6710);
            this.paymentLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.paymentLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.paymentLabel.StylePriority.UseFont = false;
            // 
            // taxTable
            // 
            this.taxTable.BorderColor = System.Drawing.Color.Silver;
            this.taxTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.taxTable.BorderWidth = 0.5F;
            this.taxTable.LocationFloat = new DevExpress.Utils.PointFloat(431.5086F, 0F);
            this.taxTable.Name = StringLookup.Get(7650);
            this.taxTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.taxTableRow,
            this.taxSummaryRow,
            this.notesRow,
            this.balanceRow,
            this.paymentRow});
            this.taxTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.taxTable.StylePriority.UseBorderColor = false;
            this.taxTable.StylePriority.UseBorders = false;
            this.taxTable.StylePriority.UseBorderWidth = false;
            // 
            // taxTableRow
            // 
            this.taxTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxTableCell});
            this.taxTableRow.Name = StringLookup.Get(7667);
            this.taxTableRow.Weight = 0.6575344218122801D;
            // 
            // taxTableCell
            // 
            this.taxTableCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.taxTableCell.Name = StringLookup.Get(7690);
            this.taxTableCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.taxTableCell.StylePriority.UseFont = false;
            this.taxTableCell.StylePriority.UsePadding = false;
            this.taxTableCell.StylePriority.UseTextAlignment = false;
            this.taxTableCell.Text = StringLookup.Get(20539);
            this.taxTableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.taxTableCell.Weight = 2D;
            // 
            // taxSummaryRow
            // 
            this.taxSummaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxSummaryCell});
            this.taxSummaryRow.Name = StringLookup.Get(12364);
            this.taxSummaryRow.Weight = 1.4273971266929495D;
            // 
            // taxSummaryCell
            // 
            this.taxSummaryCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryTable});
            this.taxSummaryCell.Name = StringLookup.Get(7762);
            this.taxSummaryCell.Weight = 2D;
            // 
            // summaryTable
            // 
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.summaryTable.Name = StringLookup.Get(17839);
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryRow});
            this.summaryTable.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // summaryRow
            // 
            this.summaryRow.BorderColor = System.Drawing.Color.Transparent;
            this.summaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryCellOne,
            this.summaryCellTwo,
            this.summaryCellThree,
            this.summaryCellFour});
            this.summaryRow.Name = StringLookup.Get(18200);
            this.summaryRow.StylePriority.UseBorderColor = false;
            this.summaryRow.Weight = 1.546666023763119D;
            // 
            // summaryCellOne
            // 
            this.summaryCellOne.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.logoPictureBox,
            this.shapeOne});
            this.summaryCellOne.Name = StringLookup.Get(7724);
            this.summaryCellOne.Weight = 1D;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.logoPictureBox.Name = StringLookup.Get(20678);
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // shapeOne
            // 
            this.shapeOne.BorderWidth = 1F;
            this.shapeOne.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.shapeOne.Name = StringLookup.Get(17337);
            this.shapeOne.Shape = shapeRectangle1;
            this.shapeOne.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeOne.StylePriority.UseBorderWidth = false;
            // 
            // summaryCellTwo
            // 
            this.summaryCellTwo.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBoxOne,
            this.topShape});
            this.summaryCellTwo.Name = StringLookup.Get(7796);
            this.summaryCellTwo.Weight = 1D;
            // 
            // pictureBoxOne
            // 
            this.pictureBoxOne.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20705)));
            this.pictureBoxOne.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 5.333324F);
            this.pictureBoxOne.Name = StringLookup.Get(20756);
            this.pictureBoxOne.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // topShape
            // 
            this.topShape.BorderWidth = 1F;
            this.topShape.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.topShape.Name = StringLookup.Get(16876);
            this.topShape.Shape = shapeRectangle2;
            this.topShape.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.topShape.StylePriority.UseBorderWidth = false;
            // 
            // summaryCellThree
            // 
            this.summaryCellThree.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBoxTwo,
            this.shapeTwo});
            this.summaryCellThree.Name = StringLookup.Get(17487);
            this.summaryCellThree.Weight = 1D;
            // 
            // pictureBoxTwo
            // 
            this.pictureBoxTwo.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20783)));
            this.pictureBoxTwo.LocationFloat = new DevExpress.Utils.PointFloat(10.44067F, 5.333324F);
            this.pictureBoxTwo.Name = StringLookup.Get(20834);
            this.pictureBoxTwo.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // shapeTwo
            // 
            this.shapeTwo.BorderWidth = 1F;
            this.shapeTwo.LocationFloat = new DevExpress.Utils.PointFloat(63.65155F, 11.99999F);
            this.shapeTwo.Name = StringLookup.Get(16848);
            this.shapeTwo.Shape = shapeRectangle3;
            this.shapeTwo.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeTwo.StylePriority.UseBorderWidth = false;
            // 
            // summaryCellFour
            // 
            this.summaryCellFour.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBoxThree,
            this.shapeThree});
            this.summaryCellFour.Name = StringLookup.Get(17545);
            this.summaryCellFour.Weight = 0.9852605256781558D;
            // 
            // pictureBoxThree
            // 
            this.pictureBoxThree.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20861)));
            this.pictureBoxThree.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 5.333324F);
            this.pictureBoxThree.Name = StringLookup.Get(20912);
            this.pictureBoxThree.SizeF = new System.Drawing.SizeF(50F, 28F);
            // 
            // shapeThree
            // 
            this.shapeThree.BorderWidth = 1F;
            this.shapeThree.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.shapeThree.Name = StringLookup.Get(16831);
            this.shapeThree.Shape = shapeRectangle4;
            this.shapeThree.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeThree.StylePriority.UseBorderWidth = false;
            // 
            // notesRow
            // 
            this.notesRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.notesCellOne,
            this.notesCellTwo});
            this.notesRow.Name = StringLookup.Get(12069);
            this.notesRow.Weight = 0.9493143069913844D;
            // 
            // notesCellOne
            // 
            this.notesCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.notesCellOne.Name = StringLookup.Get(17129);
            this.notesCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.notesCellOne.StylePriority.UseFont = false;
            this.notesCellOne.StylePriority.UsePadding = false;
            this.notesCellOne.Text = StringLookup.Get(20939);
            this.notesCellOne.Weight = 1D;
            // 
            // notesCellTwo
            // 
            this.notesCellTwo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.notesCellTwo.Name = StringLookup.Get(17209);
            this.notesCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.notesCellTwo.StylePriority.UseFont = false;
            this.notesCellTwo.StylePriority.UsePadding = false;
            this.notesCellTwo.Text = StringLookup.Get(20962);
            this.notesCellTwo.Weight = 1D;
            // 
            // balanceRow
            // 
            this.balanceRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.balanceCellOne,
            this.balanceCellTwo});
            this.balanceRow.Name = StringLookup.Get(20991);
            this.balanceRow.Weight = 0.9771696386933757D;
            // 
            // balanceCellOne
            // 
            this.balanceCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.balanceCellOne.Name = StringLookup.Get(17354);
            this.balanceCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.balanceCellOne.StylePriority.UseFont = false;
            this.balanceCellOne.StylePriority.UsePadding = false;
            this.balanceCellOne.Text = StringLookup.Get(21016);
            this.balanceCellOne.Weight = 1D;
            // 
            // balanceCellTwo
            // 
            this.balanceCellTwo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.balanceCellTwo.Name = StringLookup.Get(17381);
            this.balanceCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.balanceCellTwo.StylePriority.UseFont = false;
            this.balanceCellTwo.StylePriority.UsePadding = false;
            this.balanceCellTwo.Text = StringLookup.Get(21035);
            this.balanceCellTwo.Weight = 1D;
            // 
            // paymentRow
            // 
            this.paymentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.paymentCellOne,
            this.paymentCellTwo});
            this.paymentRow.Name = StringLookup.Get(21054);
            this.paymentRow.Weight = 0.9885845058100102D;
            // 
            // paymentCellOne
            // 
            this.paymentCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.paymentCellOne.Name = StringLookup.Get(17408);
            this.paymentCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.paymentCellOne.StylePriority.UseFont = false;
            this.paymentCellOne.StylePriority.UsePadding = false;
            this.paymentCellOne.StylePriority.UseTextAlignment = false;
            this.paymentCellOne.Text = StringLookup.Get(21079);
            this.paymentCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.paymentCellOne.Weight = 1D;
            // 
            // paymentCellTwo
            // 
            this.paymentCellTwo.Name = StringLookup.Get(17435);
            this.paymentCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.paymentCellTwo.StylePriority.UsePadding = false;
            this.paymentCellTwo.Weight = 1D;
            // 
            // addressTable
            // 
            this.addressTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
            this.addressTable.Name = StringLookup.Get(17984);
            this.addressTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.addressRow});
            this.addressTable.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
            // 
            // addressRow
            // 
            this.addressRow.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.addressRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.addressCellOne,
            this.addressCellTwo,
            this.addressCellThree,
            this.addressCellFour,
            this.addressCellFive,
            this.addressCellSix});
            this.addressRow.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.addressRow.Name = StringLookup.Get(18406);
            this.addressRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.addressRow.StylePriority.UseBackColor = false;
            this.addressRow.StylePriority.UseFont = false;
            this.addressRow.StylePriority.UsePadding = false;
            this.addressRow.StylePriority.UseTextAlignment = false;
            this.addressRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.addressRow.Weight = 1.5351841735839842D;
            // 
            // addressCellOne
            // 
            this.addressCellOne.BackColor = System.Drawing.Color.Transparent;
            this.addressCellOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressCellOne.Multiline = true;
            this.addressCellOne.Name = StringLookup.Get(17609);
            this.addressCellOne.StylePriority.UseBackColor = false;
            this.addressCellOne.StylePriority.UseBorders = false;
            this.addressCellOne.Text = StringLookup.Get(22590);
            this.addressCellOne.Weight = 1D;
            // 
            // addressCellTwo
            // 
            this.addressCellTwo.BackColor = System.Drawing.Color.Transparent;
            this.addressCellTwo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressCellTwo.Name = StringLookup.Get(17702);
            this.addressCellTwo.StylePriority.UseBackColor = false;
            this.addressCellTwo.StylePriority.UseBorders = false;
            this.addressCellTwo.StylePriority.UseTextAlignment = false;
            this.addressCellTwo.Text = StringLookup.Get(22635);
            this.addressCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.addressCellTwo.Weight = 0.7402228369731332D;
            // 
            // addressCellThree
            // 
            this.addressCellThree.BackColor = System.Drawing.Color.Transparent;
            this.addressCellThree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressCellThree.Name = StringLookup.Get(17729);
            this.addressCellThree.StylePriority.UseBackColor = false;
            this.addressCellThree.StylePriority.UseBorders = false;
            this.addressCellThree.Text = StringLookup.Get(22652);
            this.addressCellThree.Weight = 1.8234014412878374D;
            // 
            // addressCellFour
            // 
            this.addressCellFour.BackColor = System.Drawing.Color.Transparent;
            this.addressCellFour.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressCellFour.Name = StringLookup.Get(18001);
            this.addressCellFour.StylePriority.UseBackColor = false;
            this.addressCellFour.StylePriority.UseBorders = false;
            this.addressCellFour.StylePriority.UseTextAlignment = false;
            this.addressCellFour.Text = StringLookup.Get(22675);
            this.addressCellFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.addressCellFour.Weight = 0.5715557303222443D;
            // 
            // addressCellFive
            // 
            this.addressCellFive.BackColor = System.Drawing.Color.Transparent;
            this.addressCellFive.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressCellFive.Name = StringLookup.Get(22686);
            this.addressCellFive.StylePriority.UseBackColor = false;
            this.addressCellFive.StylePriority.UseBorders = false;
            this.addressCellFive.StylePriority.UseTextAlignment = false;
            this.addressCellFive.Text = StringLookup.Get(22713);
            this.addressCellFive.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.addressCellFive.Weight = 0.7267501070604448D;
            // 
            // addressCellSix
            // 
            this.addressCellSix.BackColor = System.Drawing.Color.Transparent;
            this.addressCellSix.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.addressCellSix.Name = StringLookup.Get(22734);
            this.addressCellSix.StylePriority.UseBackColor = false;
            this.addressCellSix.StylePriority.UseBorders = false;
            this.addressCellSix.StylePriority.UseTextAlignment = false;
            this.addressCellSix.Text = StringLookup.Get(15317);
            this.addressCellSix.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.addressCellSix.Weight = 0.8782927213294732D;
            // 
            // itemDetailReport
            // 
            this.itemDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.itemDetail,
            this.serviceGroupHeader});
            this.itemDetailReport.DataMember = StringLookup.Get(14412);
            this.itemDetailReport.DataSource = this.objectDataSource;
            this.itemDetailReport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
            this.itemDetailReport.Level = 1;
            this.itemDetailReport.Name = StringLookup.Get(9522);
            // 
            // itemDetail
            // 
            this.itemDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.itemTable});
            this.itemDetail.HeightF = 25F;
            this.itemDetail.Name = StringLookup.Get(21209);
            this.itemDetail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.lineItemSubBand});
            // 
            // itemTable
            // 
            this.itemTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.itemTable.Name = StringLookup.Get(11484);
            this.itemTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.itemHeaderRow});
            this.itemTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // itemHeaderRow
            // 
            this.itemHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.itemCellOne,
            this.itemCellTwo,
            this.itemCellThree,
            this.itemCellFour});
            this.itemHeaderRow.Name = StringLookup.Get(11160);
            this.itemHeaderRow.Weight = 11.5D;
            // 
            // itemCellOne
            // 
            this.itemCellOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
            this.itemCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.itemCellOne.Name = StringLookup.Get(8144);
            this.itemCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemCellOne.StylePriority.UseFont = false;
            this.itemCellOne.StylePriority.UsePadding = false;
            this.itemCellOne.StylePriority.UseTextAlignment = false;
            this.itemCellOne.Text = StringLookup.Get(8144);
            this.itemCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemCellOne.Weight = 0.2518891687657431D;
            // 
            // itemCellTwo
            // 
            this.itemCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
            this.itemCellTwo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.itemCellTwo.Name = StringLookup.Get(11732);
            this.itemCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemCellTwo.StylePriority.UseFont = false;
            this.itemCellTwo.StylePriority.UsePadding = false;
            this.itemCellTwo.StylePriority.UseTextAlignment = false;
            this.itemCellTwo.Text = StringLookup.Get(11732);
            this.itemCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemCellTwo.Weight = 0.2518891687657431D;
            // 
            // itemCellThree
            // 
            this.itemCellThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.itemCellThree.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.itemCellThree.Name = StringLookup.Get(11759);
            this.itemCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemCellThree.StylePriority.UseFont = false;
            this.itemCellThree.StylePriority.UsePadding = false;
            this.itemCellThree.StylePriority.UseTextAlignment = false;
            this.itemCellThree.Text = StringLookup.Get(11759);
            this.itemCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemCellThree.Weight = 0.2518891687657431D;
            // 
            // itemCellFour
            // 
            this.itemCellFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
            this.itemCellFour.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.itemCellFour.Name = StringLookup.Get(11786);
            this.itemCellFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.itemCellFour.StylePriority.UseFont = false;
            this.itemCellFour.StylePriority.UsePadding = false;
            this.itemCellFour.StylePriority.UseTextAlignment = false;
            this.itemCellFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.itemCellFour.TextFormatString = StringLookup.Get(20142);
            this.itemCellFour.Weight = 0.2518891687657431D;
            // 
            // lineItemSubBand
            // 
            this.lineItemSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.amountLabel});
            this.lineItemSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29836))});
            this.lineItemSubBand.HeightF = 12.99998F;
            this.lineItemSubBand.Name = StringLookup.Get(21244);
            // 
            // amountLabel
            // 
            this.amountLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(27887))});
            this.amountLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.amountLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
            this.amountLabel.Multiline = true;
            this.amountLabel.Name = StringLookup.Get(27914);
            this.amountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.amountLabel.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
            this.amountLabel.StylePriority.UseFont = false;
            this.amountLabel.Text = StringLookup.Get(7384);
            // 
            // serviceGroupHeader
            // 
            this.serviceGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.serviceTable});
            this.serviceGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21283), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.serviceGroupHeader.HeightF = 50F;
            this.serviceGroupHeader.Name = StringLookup.Get(21302);
            this.serviceGroupHeader.RepeatEveryPage = true;
            // 
            // serviceTable
            // 
            this.serviceTable.BackColor = System.Drawing.Color.Gainsboro;
            this.serviceTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.serviceTable.Name = StringLookup.Get(11838);
            this.serviceTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.lineItemRow,
            this.serviceRow});
            this.serviceTable.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.serviceTable.StylePriority.UseBackColor = false;
            // 
            // lineItemRow
            // 
            this.lineItemRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.lineItemCell});
            this.lineItemRow.Name = StringLookup.Get(7891);
            this.lineItemRow.Weight = 11.5D;
            // 
            // lineItemCell
            // 
            this.lineItemCell.BackColor = System.Drawing.Color.Transparent;
            this.lineItemCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lineItemCell.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lineItemCell.Name = StringLookup.Get(7830);
            this.lineItemCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lineItemCell.StylePriority.UseBackColor = false;
            this.lineItemCell.StylePriority.UseBorders = false;
            this.lineItemCell.StylePriority.UseFont = false;
            this.lineItemCell.StylePriority.UsePadding = false;
            this.lineItemCell.StylePriority.UseTextAlignment = false;
            this.lineItemCell.Text = StringLookup.Get(21329);
            this.lineItemCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lineItemCell.Weight = 1.0075566750629723D;
            // 
            // serviceRow
            // 
            this.serviceRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.serviceCellOne,
            this.serviceCellTwo,
            this.serviceCellThree,
            this.serviceCellFour});
            this.serviceRow.Name = StringLookup.Get(11501);
            this.serviceRow.Weight = 11.5D;
            // 
            // serviceCellOne
            // 
            this.serviceCellOne.BackColor = System.Drawing.Color.Transparent;
            this.serviceCellOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.serviceCellOne.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.serviceCellOne.Name = StringLookup.Get(12719);
            this.serviceCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.serviceCellOne.StylePriority.UseBackColor = false;
            this.serviceCellOne.StylePriority.UseBorders = false;
            this.serviceCellOne.StylePriority.UseFont = false;
            this.serviceCellOne.StylePriority.UsePadding = false;
            this.serviceCellOne.StylePriority.UseTextAlignment = false;
            this.serviceCellOne.Text = StringLookup.Get(15246);
            this.serviceCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.serviceCellOne.Weight = 0.2518891687657431D;
            // 
            // serviceCellTwo
            // 
            this.serviceCellTwo.BackColor = System.Drawing.Color.Transparent;
            this.serviceCellTwo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.serviceCellTwo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.serviceCellTwo.Name = StringLookup.Get(12746);
            this.serviceCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.serviceCellTwo.StylePriority.UseBackColor = false;
            this.serviceCellTwo.StylePriority.UseBorders = false;
            this.serviceCellTwo.StylePriority.UseFont = false;
            this.serviceCellTwo.StylePriority.UsePadding = false;
            this.serviceCellTwo.StylePriority.UseTextAlignment = false;
            this.serviceCellTwo.Text = StringLookup.Get(21366);
            this.serviceCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.serviceCellTwo.Weight = 0.2518891687657431D;
            // 
            // serviceCellThree
            // 
            this.serviceCellThree.BackColor = System.Drawing.Color.Transparent;
            this.serviceCellThree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.serviceCellThree.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.serviceCellThree.Name = StringLookup.Get(12927);
            this.serviceCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.serviceCellThree.StylePriority.UseBackColor = false;
            this.serviceCellThree.StylePriority.UseBorders = false;
            this.serviceCellThree.StylePriority.UseFont = false;
            this.serviceCellThree.StylePriority.UsePadding = false;
            this.serviceCellThree.StylePriority.UseTextAlignment = false;
            this.serviceCellThree.Text = StringLookup.Get(21375);
            this.serviceCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.serviceCellThree.Weight = 0.2518891687657431D;
            // 
            // serviceCellFour
            // 
            this.serviceCellFour.BackColor = System.Drawing.Color.Transparent;
            this.serviceCellFour.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.serviceCellFour.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.serviceCellFour.Name = StringLookup.Get(12424);
            this.serviceCellFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.serviceCellFour.StylePriority.UseBackColor = false;
            this.serviceCellFour.StylePriority.UseBorders = false;
            this.serviceCellFour.StylePriority.UseFont = false;
            this.serviceCellFour.StylePriority.UsePadding = false;
            this.serviceCellFour.StylePriority.UseTextAlignment = false;
            this.serviceCellFour.Text = StringLookup.Get(15317);
            this.serviceCellFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.serviceCellFour.Weight = 0.2518891687657431D;
            // 
            // invoiceGroupFooter
            // 
            this.invoiceGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.invoiceFooterLabel});
            this.invoiceGroupFooter.HeightF = 28.125F;
            this.invoiceGroupFooter.Name = StringLookup.Get(21404);
            // 
            // invoiceFooterLabel
            // 
            this.invoiceFooterLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.invoiceFooterLabel.Name = StringLookup.Get(7016);
            this.invoiceFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceFooterLabel.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
            this.invoiceFooterLabel.StylePriority.UseFont = false;
            this.invoiceFooterLabel.StylePriority.UseTextAlignment = false;
            this.invoiceFooterLabel.Text = StringLookup.Get(21447);
            this.invoiceFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // fifthParameter
            // 
            this.fifthParameter.Name = StringLookup.Get(21492);
            this.fifthParameter.Type = typeof(bool);
            this.fifthParameter.ValueInfo = StringLookup.Get(10051);
            // 
            // sixthParameter
            // 
            this.sixthParameter.Name = StringLookup.Get(21539);
            // 
            // calculatedField
            // 
            this.calculatedField.DataMember = StringLookup.Get(14412);
            this.calculatedField.Expression = StringLookup.Get(27933);
            this.calculatedField.Name = StringLookup.Get(27966);
            // 
            // patientGroupHeader
            // 
            this.patientGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.addressTable});
            this.patientGroupHeader.HeightF = 38.3796F;
            this.patientGroupHeader.Level = 1;
            this.patientGroupHeader.Name = StringLookup.Get(29929);
            // 
            // accountGroupHeader
            // 
            this.accountGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountLabel,
            this.paymentLabel,
            this.patientLabel,
            this.taxTable});
            this.accountGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.accountGroupHeader.HeightF = 158.3328F;
            this.accountGroupHeader.Level = 2;
            this.accountGroupHeader.Name = StringLookup.Get(7313);
            this.accountGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.accountSubBand});
            // 
            // accountLabel
            // 
            this.accountLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30520))});
            this.accountLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.accountLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 56.67F);
            this.accountLabel.Multiline = true;
            this.accountLabel.Name = StringLookup.Get(7384);
            this.accountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.accountLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.accountLabel.StylePriority.UseFont = false;
            // 
            // accountSubBand
            // 
            this.accountSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.dateLabel});
            this.accountSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29970))});
            this.accountSubBand.HeightF = 17.70859F;
            this.accountSubBand.Name = StringLookup.Get(7570);
            // 
            // seventhParameter
            // 
            this.seventhParameter.Name = StringLookup.Get(2424);
            this.seventhParameter.Visible = false;
            // 
            // eighthParameter
            // 
            this.eighthParameter.Description = StringLookup.Get(12954);
            this.eighthParameter.Name = StringLookup.Get(2387);
            this.eighthParameter.ValueInfo = StringLookup.Get(2899);
            this.eighthParameter.Visible = false;
            // 
            // InvoicePatientFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.invoiceGroupHeader,
            this.patientDetailReport,
            this.itemDetailReport,
            this.invoiceGroupFooter,
            this.patientGroupHeader,
            this.accountGroupHeader});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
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
            this.Version = StringLookup.Get(19566);
            this.AfterPrint += new System.EventHandler(this.ApplyWatermarks);
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
