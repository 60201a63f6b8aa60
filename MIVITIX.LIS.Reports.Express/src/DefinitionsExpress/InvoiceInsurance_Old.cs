/*
 * Builds the invoice report's layout: margin, group, detail and nested detail bands, tables and
 * labels bound to an InvoiceViewModel object data source, parameters and print-event handlers.
 */
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public partial class InvoiceInsurance_Old : XtraReport, ILogoSettable
    {
        /// <summary>
        /// BeginInit and EndInit bracket all setup so each table, the rich-text boxes, the data
        /// source and the report apply their settings together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InvoiceInsurance_Old));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            this.detailBand = new DetailBand();
            this.topMarginBand = new TopMarginBand();
            this.labelHeaderLeft = new XRLabel();
            this.labelHeaderRight = new XRLabel();
            this.parameterInvoiceId = new Parameter();
            this.pictureLogo = new XRPictureBox();
            this.labelSubtitle = new XRLabel();
            this.bottomMarginBand = new BottomMarginBand();
            this.pageInfoNumber = new XRPageInfo();
            this.pageInfoDate = new XRPageInfo();
            this.labelFooter = new XRLabel();
            this.parameterDueDate = new Parameter();
            this.parameterPatientName = new Parameter();
            this.parameterAmount = new Parameter();
            this.groupHeaderInvoice = new GroupHeaderBand();
            this.richTextNotes = new XRRichText();
            this.barcodeInvoice = new XRBarCode();
            this.tableServiceTotals = new XRTable();
            this.rowServiceTotals = new XRTableRow();
            this.cellServiceTotalOne = new XRTableCell();
            this.cellServiceTotalTwo = new XRTableCell();
            this.cellServiceTotalThree = new XRTableCell();
            this.rowServiceSummary = new XRTableRow();
            this.cellServiceSummaryOne = new XRTableCell();
            this.cellServiceSummaryTwo = new XRTableCell();
            this.cellServiceSummaryThree = new XRTableCell();
            this.rowServiceDetail = new XRTableRow();
            this.cellServiceDetail = new XRTableCell();
            this.labelGroupTitle = new XRLabel();
            this.labelGroupNote = new XRLabel();
            this.detailReportFirst = new DetailReportBand();
            this.detailBandFirst = new DetailBand();
            this.detailReportSecond = new DetailReportBand();
            this.detailBandSecond = new DetailBand();
            this.tableFooter = new XRTable();
            this.rowFooterTotal = new XRTableRow();
            this.cellFooterTotal = new XRTableCell();
            this.labelFooterLeft = new XRLabel();
            this.labelFooterRight = new XRLabel();
            this.cellSummaryOne = new XRTableCell();
            this.cellSummaryTwo = new XRTableCell();
            this.cellSummaryThree = new XRTableCell();
            this.cellSummaryFour = new XRTableCell();
            this.cellSummaryFive = new XRTableCell();
            this.invoiceDataSource = new ObjectDataSource(this.components);
            this.groupHeaderService = new GroupHeaderBand();
            this.labelWatermarkText = new XRLabel();
            this.labelSummary = new XRLabel();
            this.tableDiagnosis = new XRTable();
            this.rowDiagnosis = new XRTableRow();
            this.cellDiagnosisCode = new XRTableCell();
            this.rowDiagnosisDescription = new XRTableRow();
            this.cellDiagnosisText = new XRTableCell();
            this.tableProcedure = new XRTable();
            this.rowProcedure = new XRTableRow();
            this.cellProcedureCode = new XRTableCell();
            this.pictureSignature = new XRPictureBox();
            this.shapeBorderTop = new XRShape();
            this.cellProcedureDate = new XRTableCell();
            this.pictureWatermarkOne = new XRPictureBox();
            this.shapeDivider = new XRShape();
            this.cellProcedureDoctor = new XRTableCell();
            this.pictureWatermarkTwo = new XRPictureBox();
            this.shapeBorderMiddle = new XRShape();
            this.cellProcedureFee = new XRTableCell();
            this.pictureWatermarkThree = new XRPictureBox();
            this.shapeBorderBottom = new XRShape();
            this.rowProcedureTotal = new XRTableRow();
            this.cellProcedureTotalLabel = new XRTableCell();
            this.cellProcedureTotalValue = new XRTableCell();
            this.rowNotes = new XRTableRow();
            this.cellNotesLabel = new XRTableCell();
            this.cellNotesValue = new XRTableCell();
            this.rowFooter = new XRTableRow();
            this.cellFooterLabel = new XRTableCell();
            this.cellFooterValue = new XRTableCell();
            this.subBandDetails = new SubBand();
            this.groupFooterService = new GroupFooterBand();
            this.labelSignature = new XRLabel();
            this.labelPayerTitle = new XRLabel();
            this.groupHeaderDetails = new GroupHeaderBand();
            this.tableDetails = new XRTable();
            this.rowDetails = new XRTableRow();
            this.cellDetailOne = new XRTableCell();
            this.cellDetailTwo = new XRTableCell();
            this.cellDetailThree = new XRTableCell();
            this.cellDetailFour = new XRTableCell();
            this.cellDetailFive = new XRTableCell();
            this.cellDetailSix = new XRTableCell();
            this.groupHeaderExtra = new GroupHeaderBand();
            this.groupFooterExtra = new GroupFooterBand();
            this.labelSignatureName = new XRLabel();
            this.labelExtraFooter = new XRLabel();
            this.detailReportThird = new DetailReportBand();
            this.detailBandThird = new DetailBand();
            this.tableInsurance = new XRTable();
            this.rowInsurance = new XRTableRow();
            this.cellInsuranceName = new XRTableCell();
            this.cellInsuranceNumber = new XRTableCell();
            this.cellInsuranceAmount = new XRTableCell();
            this.cellInsuranceDate = new XRTableCell();
            this.subBandExtra = new SubBand();
            this.richTextTerms = new XRRichText();
            this.groupHeaderPayer = new GroupHeaderBand();
            this.tablePayer = new XRTable();
            this.rowExtra = new XRTableRow();
            this.cellExtra = new XRTableCell();
            this.rowPayer = new XRTableRow();
            this.cellPayerName = new XRTableCell();
            this.cellPayerCode = new XRTableCell();
            this.cellPayerAmount = new XRTableCell();
            this.cellPayerDate = new XRTableCell();
            this.groupFooterDetails = new GroupFooterBand();
            this.labelDetailsFooter = new XRLabel();
            this.parameterReportDate = new Parameter();
            this.parameterReportNumber = new Parameter();
            this.fieldDiscount = new CalculatedField();
            ((ISupportInitialize)(this.richTextNotes)).BeginInit();
            ((ISupportInitialize)(this.tableServiceTotals)).BeginInit();
            ((ISupportInitialize)(this.tableFooter)).BeginInit();
            ((ISupportInitialize)(this.invoiceDataSource)).BeginInit();
            ((ISupportInitialize)(this.tableDiagnosis)).BeginInit();
            ((ISupportInitialize)(this.tableProcedure)).BeginInit();
            ((ISupportInitialize)(this.tableDetails)).BeginInit();
            ((ISupportInitialize)(this.tableInsurance)).BeginInit();
            ((ISupportInitialize)(this.richTextTerms)).BeginInit();
            ((ISupportInitialize)(this.tablePayer)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = StringLookup.Get(5809);
            this.detailBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.HeightF = 25F;
            this.topMarginBand.Name = StringLookup.Get(5822);
            this.topMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = TextAlignment.TopLeft;
            // 
            // labelHeaderLeft
            // 
            this.labelHeaderLeft.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.labelHeaderLeft.ForeColor = Color.SteelBlue;
            this.labelHeaderLeft.LocationFloat = new PointFloat(13.99999F, 72.04165F);
            this.labelHeaderLeft.Name = StringLookup.Get(5941);
            this.labelHeaderLeft.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderLeft.SizeF = new SizeF(347.3056F, 12F);
            this.labelHeaderLeft.StylePriority.UseFont = false;
            this.labelHeaderLeft.StylePriority.UseForeColor = false;
            this.labelHeaderLeft.StylePriority.UseTextAlignment = false;
            this.labelHeaderLeft.Text = StringLookup.Get(5960);
            this.labelHeaderLeft.TextAlignment = TextAlignment.TopCenter;
            // 
            // labelHeaderRight
            // 
            this.labelHeaderRight.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066))});
            this.labelHeaderRight.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.labelHeaderRight.ForeColor = Color.SteelBlue;
            this.labelHeaderRight.LocationFloat = new PointFloat(13.99999F, 60.04165F);
            this.labelHeaderRight.Name = StringLookup.Get(6107);
            this.labelHeaderRight.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderRight.SizeF = new SizeF(347.3056F, 12F);
            this.labelHeaderRight.StylePriority.UseFont = false;
            this.labelHeaderRight.StylePriority.UseForeColor = false;
            this.labelHeaderRight.StylePriority.UseTextAlignment = false;
            this.labelHeaderRight.TextAlignment = TextAlignment.TopCenter;
            // 
            // parameterInvoiceId
            // 
            this.parameterInvoiceId.Description = StringLookup.Get(2347);
            this.parameterInvoiceId.Name = StringLookup.Get(2347);
            // 
            // pictureLogo
            // 
            this.pictureLogo.Borders = BorderSide.None;
            this.pictureLogo.LocationFloat = new PointFloat(9.999998F, 10.00001F);
            this.pictureLogo.Name = StringLookup.Get(6126);
            this.pictureLogo.SizeF = new SizeF(370.0556F, 50F);
            this.pictureLogo.Sizing = ImageSizeMode.Squeeze;
            this.pictureLogo.StylePriority.UseBorders = false;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.Font = new DXFont(StringLookup.Get(6291), 18F);
            this.labelSubtitle.LocationFloat = new PointFloat(458.0416F, 43.25F);
            this.labelSubtitle.Name = StringLookup.Get(6314);
            this.labelSubtitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubtitle.SizeF = new SizeF(149.2754F, 31.99999F);
            this.labelSubtitle.StylePriority.UseFont = false;
            this.labelSubtitle.StylePriority.UseTextAlignment = false;
            this.labelSubtitle.Text = StringLookup.Get(19658);
            this.labelSubtitle.TextAlignment = TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new XRControl[] {
                this.pageInfoNumber,
                this.pageInfoDate,
                this.labelFooter});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = TextAlignment.TopLeft;
            // 
            // pageInfoNumber
            // 
            this.pageInfoNumber.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoNumber.LocationFloat = new PointFloat(653.2084F, 3.999964F);
            this.pageInfoNumber.Name = StringLookup.Get(6405);
            this.pageInfoNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoNumber.SizeF = new SizeF(143.7915F, 18.83335F);
            this.pageInfoNumber.StylePriority.UseFont = false;
            this.pageInfoNumber.StylePriority.UseTextAlignment = false;
            this.pageInfoNumber.TextAlignment = TextAlignment.TopRight;
            this.pageInfoNumber.TextFormatString = StringLookup.Get(6428);
            // 
            // pageInfoDate
            // 
            this.pageInfoDate.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoDate.LocationFloat = new PointFloat(315.7083F, 0F);
            this.pageInfoDate.Name = StringLookup.Get(6459);
            this.pageInfoDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDate.PageInfo = PageInfo.DateTime;
            this.pageInfoDate.SizeF = new SizeF(155.2083F, 22.83331F);
            this.pageInfoDate.StylePriority.UseFont = false;
            this.pageInfoDate.StylePriority.UseTextAlignment = false;
            this.pageInfoDate.TextAlignment = TextAlignment.MiddleCenter;
            this.pageInfoDate.TextFormatString = StringLookup.Get(6482);
            // 
            // labelFooter
            // 
            this.labelFooter.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.labelFooter.Font = new DXFont(StringLookup.Get(5930), 7F);
            this.labelFooter.ForeColor = Color.SteelBlue;
            this.labelFooter.LocationFloat = new PointFloat(1.589457E-05F, 0F);
            this.labelFooter.Name = StringLookup.Get(6572);
            this.labelFooter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooter.SizeF = new SizeF(243.75F, 22.83331F);
            this.labelFooter.StylePriority.UseBackColor = false;
            this.labelFooter.StylePriority.UseFont = false;
            this.labelFooter.StylePriority.UseForeColor = false;
            this.labelFooter.StylePriority.UseTextAlignment = false;
            this.labelFooter.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // parameterDueDate
            // 
            this.parameterDueDate.Description = StringLookup.Get(2380);
            this.parameterDueDate.Name = StringLookup.Get(2380);
            // 
            // parameterPatientName
            // 
            this.parameterPatientName.Description = StringLookup.Get(2373);
            this.parameterPatientName.Name = StringLookup.Get(2373);
            // 
            // parameterAmount
            // 
            this.parameterAmount.Description = StringLookup.Get(2362);
            this.parameterAmount.Name = StringLookup.Get(2362);
            // 
            // groupHeaderInvoice
            // 
            this.groupHeaderInvoice.Controls.AddRange(new XRControl[] {
                this.richTextNotes,
                this.barcodeInvoice,
                this.labelSubtitle,
                this.labelHeaderLeft,
                this.labelHeaderRight,
                this.pictureLogo,
                this.tableServiceTotals});
            this.groupHeaderInvoice.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
            this.groupHeaderInvoice.HeightF = 147.9167F;
            this.groupHeaderInvoice.Name = StringLookup.Get(19675);
            this.groupHeaderInvoice.PageBreak = PageBreak.AfterBand;
            this.groupHeaderInvoice.RepeatEveryPage = true;
            // 
            // richTextNotes
            // 
            this.richTextNotes.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.richTextNotes.LocationFloat = new PointFloat(414.2916F, 125.625F);
            this.richTextNotes.Name = StringLookup.Get(11394);
            this.richTextNotes.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.richTextNotes.SizeF = new SizeF(382.7082F, 16.04169F);
            this.richTextNotes.StylePriority.UseBorderColor = false;
            this.richTextNotes.StylePriority.UseFont = false;
            // 
            // barcodeInvoice
            // 
            this.barcodeInvoice.AutoModule = true;
            this.barcodeInvoice.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.barcodeInvoice.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.barcodeInvoice.LocationFloat = new PointFloat(633.4666F, 10.00001F);
            this.barcodeInvoice.Name = StringLookup.Get(19745);
            this.barcodeInvoice.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
            this.barcodeInvoice.SizeF = new SizeF(163.5333F, 65.24998F);
            this.barcodeInvoice.StylePriority.UseFont = false;
            this.barcodeInvoice.StylePriority.UseTextAlignment = false;
            this.barcodeInvoice.Symbology = code128Generator1;
            this.barcodeInvoice.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // tableServiceTotals
            // 
            this.tableServiceTotals.LocationFloat = new PointFloat(483.4583F, 78.24999F);
            this.tableServiceTotals.Name = StringLookup.Get(11692);
            this.tableServiceTotals.Rows.AddRange(new XRTableRow[] {
                this.rowServiceTotals,
                this.rowServiceSummary,
                this.rowServiceDetail});
            this.tableServiceTotals.SizeF = new SizeF(313.5417F, 41.31947F);
            // 
            // rowServiceTotals
            // 
            this.rowServiceTotals.Cells.AddRange(new XRTableCell[] {
                this.cellServiceTotalOne,
                this.cellServiceTotalTwo,
                this.cellServiceTotalThree});
            this.rowServiceTotals.Name = StringLookup.Get(11855);
            this.rowServiceTotals.Weight = 0.5416666030883789D;
            // 
            // cellServiceTotalOne
            // 
            this.cellServiceTotalOne.Font = new DXFont(StringLookup.Get(6291), 6F);
            this.cellServiceTotalOne.Name = StringLookup.Get(12451);
            this.cellServiceTotalOne.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceTotalOne.StylePriority.UseFont = false;
            this.cellServiceTotalOne.StylePriority.UsePadding = false;
            this.cellServiceTotalOne.StylePriority.UseTextAlignment = false;
            this.cellServiceTotalOne.Text = StringLookup.Get(19766);
            this.cellServiceTotalOne.TextAlignment = TextAlignment.MiddleLeft;
            this.cellServiceTotalOne.Weight = 1D;
            // 
            // cellServiceTotalTwo
            // 
            this.cellServiceTotalTwo.Font = new DXFont(StringLookup.Get(6291), 6F);
            this.cellServiceTotalTwo.Name = StringLookup.Get(12632);
            this.cellServiceTotalTwo.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceTotalTwo.StylePriority.UseFont = false;
            this.cellServiceTotalTwo.StylePriority.UsePadding = false;
            this.cellServiceTotalTwo.StylePriority.UseTextAlignment = false;
            this.cellServiceTotalTwo.Text = StringLookup.Get(19789);
            this.cellServiceTotalTwo.TextAlignment = TextAlignment.MiddleCenter;
            this.cellServiceTotalTwo.Weight = 1D;
            // 
            // cellServiceTotalThree
            // 
            this.cellServiceTotalThree.Font = new DXFont(StringLookup.Get(6291), 6F);
            this.cellServiceTotalThree.Name = StringLookup.Get(12129);
            this.cellServiceTotalThree.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceTotalThree.StylePriority.UseFont = false;
            this.cellServiceTotalThree.StylePriority.UsePadding = false;
            this.cellServiceTotalThree.StylePriority.UseTextAlignment = false;
            this.cellServiceTotalThree.Text = StringLookup.Get(19812);
            this.cellServiceTotalThree.TextAlignment = TextAlignment.MiddleLeft;
            this.cellServiceTotalThree.Weight = 1D;
            // 
            // rowServiceSummary
            // 
            this.rowServiceSummary.Cells.AddRange(new XRTableCell[] {
                this.cellServiceSummaryOne,
                this.cellServiceSummaryTwo,
                this.cellServiceSummaryThree});
            this.rowServiceSummary.Name = StringLookup.Get(11709);
            this.rowServiceSummary.Weight = 0.6805554580688475D;
            // 
            // cellServiceSummaryOne
            // 
            this.cellServiceSummaryOne.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30027))});
            this.cellServiceSummaryOne.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cellServiceSummaryOne.Name = StringLookup.Get(12156);
            this.cellServiceSummaryOne.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceSummaryOne.StylePriority.UseFont = false;
            this.cellServiceSummaryOne.StylePriority.UsePadding = false;
            this.cellServiceSummaryOne.StylePriority.UseTextAlignment = false;
            this.cellServiceSummaryOne.TextAlignment = TextAlignment.TopLeft;
            this.cellServiceSummaryOne.Weight = 1D;
            // 
            // cellServiceSummaryTwo
            // 
            this.cellServiceSummaryTwo.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
            this.cellServiceSummaryTwo.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cellServiceSummaryTwo.Name = StringLookup.Get(12337);
            this.cellServiceSummaryTwo.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceSummaryTwo.StylePriority.UseFont = false;
            this.cellServiceSummaryTwo.StylePriority.UsePadding = false;
            this.cellServiceSummaryTwo.StylePriority.UseTextAlignment = false;
            this.cellServiceSummaryTwo.TextAlignment = TextAlignment.TopCenter;
            this.cellServiceSummaryTwo.Weight = 1D;
            // 
            // cellServiceSummaryThree
            // 
            this.cellServiceSummaryThree.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(30052))});
            this.cellServiceSummaryThree.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cellServiceSummaryThree.Name = StringLookup.Get(16586);
            this.cellServiceSummaryThree.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceSummaryThree.StylePriority.UseFont = false;
            this.cellServiceSummaryThree.StylePriority.UsePadding = false;
            this.cellServiceSummaryThree.StylePriority.UseTextAlignment = false;
            this.cellServiceSummaryThree.TextAlignment = TextAlignment.TopLeft;
            this.cellServiceSummaryThree.Weight = 1D;
            this.cellServiceSummaryThree.PrintOnPage += new PrintOnPageEventHandler(this.AddPageWatermark);
            // 
            // rowServiceDetail
            // 
            this.rowServiceDetail.Cells.AddRange(new XRTableCell[] {
                this.cellServiceDetail});
            this.rowServiceDetail.Name = StringLookup.Get(12659);
            this.rowServiceDetail.Weight = 0.4305562591552736D;
            // 
            // cellServiceDetail
            // 
            this.cellServiceDetail.Font = new DXFont(StringLookup.Get(5930), 5F);
            this.cellServiceDetail.Name = StringLookup.Get(17102);
            this.cellServiceDetail.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellServiceDetail.StylePriority.UseFont = false;
            this.cellServiceDetail.StylePriority.UsePadding = false;
            this.cellServiceDetail.StylePriority.UseTextAlignment = false;
            this.cellServiceDetail.Text = StringLookup.Get(19893);
            this.cellServiceDetail.Weight = 3D;
            // 
            // labelGroupTitle
            // 
            this.labelGroupTitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(13816))});
            this.labelGroupTitle.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.labelGroupTitle.LocationFloat = new PointFloat(30.25186F, 35.66666F);
            this.labelGroupTitle.Name = StringLookup.Get(7142);
            this.labelGroupTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelGroupTitle.SizeF = new SizeF(316.3195F, 23F);
            this.labelGroupTitle.StylePriority.UseFont = false;
            // 
            // labelGroupNote
            // 
            this.labelGroupNote.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15179))});
            this.labelGroupNote.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.labelGroupNote.LocationFloat = new PointFloat(0F, 0F);
            this.labelGroupNote.Name = StringLookup.Get(6822);
            this.labelGroupNote.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelGroupNote.SizeF = new SizeF(796.9998F, 15.69444F);
            this.labelGroupNote.StylePriority.UseFont = false;
            this.labelGroupNote.Text = StringLookup.Get(6822);
            // 
            // detailReportFirst
            // 
            this.detailReportFirst.Bands.AddRange(new Band[] {
                this.detailBandFirst,
                this.detailReportSecond,
                this.groupHeaderService,
                this.groupFooterService,
                this.groupHeaderDetails,
                this.groupHeaderExtra,
                this.groupFooterExtra});
            this.detailReportFirst.DataMember = StringLookup.Get(21572);
            this.detailReportFirst.DataSource = this.invoiceDataSource;
            this.detailReportFirst.Level = 0;
            this.detailReportFirst.Name = StringLookup.Get(8227);
            // 
            // detailBandFirst
            // 
            this.detailBandFirst.HeightF = 0F;
            this.detailBandFirst.Name = StringLookup.Get(8252);
            // 
            // detailReportSecond
            // 
            this.detailReportSecond.Bands.AddRange(new Band[] {
                this.detailBandSecond});
            this.detailReportSecond.DataMember = StringLookup.Get(30069);
            this.detailReportSecond.DataSource = this.invoiceDataSource;
            this.detailReportSecond.Level = 0;
            this.detailReportSecond.Name = StringLookup.Get(8476);
            this.detailReportSecond.BeforePrint += new BeforePrintEventHandler(this.ResetPageCount);
            // 
            // detailBandSecond
            // 
            this.detailBandSecond.Controls.AddRange(new XRControl[] {
                this.tableFooter});
            this.detailBandSecond.HeightF = 26.00002F;
            this.detailBandSecond.Name = StringLookup.Get(8503);
            this.detailBandSecond.SortFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(30106), XRColumnSortOrder.Ascending),
                new GroupField(StringLookup.Get(23696), XRColumnSortOrder.Ascending)});
            this.detailBandSecond.BeforePrint += new BeforePrintEventHandler(this.IncrementPageCount);
            // 
            // tableFooter
            // 
            this.tableFooter.LocationFloat = new PointFloat(0F, 0F);
            this.tableFooter.Name = StringLookup.Get(19965);
            this.tableFooter.Rows.AddRange(new XRTableRow[] {
                this.rowFooterTotal});
            this.tableFooter.SizeF = new SizeF(796.9997F, 26.00002F);
            // 
            // rowFooterTotal
            // 
            this.rowFooterTotal.BackColor = Color.Transparent;
            this.rowFooterTotal.Cells.AddRange(new XRTableCell[] {
                this.cellFooterTotal,
                this.cellSummaryOne,
                this.cellSummaryTwo,
                this.cellSummaryThree,
                this.cellSummaryFour,
                this.cellSummaryFive});
            this.rowFooterTotal.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.rowFooterTotal.Name = StringLookup.Get(18566);
            this.rowFooterTotal.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.rowFooterTotal.StylePriority.UseBackColor = false;
            this.rowFooterTotal.StylePriority.UseFont = false;
            this.rowFooterTotal.StylePriority.UsePadding = false;
            this.rowFooterTotal.StylePriority.UseTextAlignment = false;
            this.rowFooterTotal.TextAlignment = TextAlignment.MiddleLeft;
            this.rowFooterTotal.Weight = 1.0400009155273438D;
            // 
            // cellFooterTotal
            // 
            this.cellFooterTotal.Controls.AddRange(new XRControl[] {
                this.labelFooterLeft,
                this.labelFooterRight});
            this.cellFooterTotal.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.cellFooterTotal.Multiline = true;
            this.cellFooterTotal.Name = StringLookup.Get(19982);
            this.cellFooterTotal.StylePriority.UseFont = false;
            this.cellFooterTotal.Weight = 1D;
            this.cellFooterTotal.BeforePrint += new BeforePrintEventHandler(this.CancelExtraPages);
            // 
            // labelFooterLeft
            // 
            this.labelFooterLeft.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30139))});
            this.labelFooterLeft.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.labelFooterLeft.LocationFloat = new PointFloat(0F, 18.62958F);
            this.labelFooterLeft.Name = StringLookup.Get(7338);
            this.labelFooterLeft.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterLeft.SizeF = new SizeF(138.8447F, 18F);
            this.labelFooterLeft.StylePriority.UseFont = false;
            // 
            // labelFooterRight
            // 
            this.labelFooterRight.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30188))});
            this.labelFooterRight.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.labelFooterRight.LocationFloat = new PointFloat(0F, 0F);
            this.labelFooterRight.Name = StringLookup.Get(6778);
            this.labelFooterRight.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterRight.SizeF = new SizeF(138.8447F, 18F);
            this.labelFooterRight.StylePriority.UseFont = false;
            // 
            // cellSummaryOne
            // 
            this.cellSummaryOne.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
            this.cellSummaryOne.Name = StringLookup.Get(18225);
            this.cellSummaryOne.StylePriority.UseTextAlignment = false;
            this.cellSummaryOne.TextAlignment = TextAlignment.MiddleCenter;
            this.cellSummaryOne.Weight = 0.7402228369731332D;
            // 
            // cellSummaryTwo
            // 
            this.cellSummaryTwo.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
            this.cellSummaryTwo.Name = StringLookup.Get(18512);
            this.cellSummaryTwo.Weight = 1.8234014412878374D;
            // 
            // cellSummaryThree
            // 
            this.cellSummaryThree.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
            this.cellSummaryThree.Name = StringLookup.Get(18431);
            this.cellSummaryThree.StylePriority.UseTextAlignment = false;
            this.cellSummaryThree.TextAlignment = TextAlignment.MiddleCenter;
            this.cellSummaryThree.Weight = 0.5715557303222443D;
            // 
            // cellSummaryFour
            // 
            this.cellSummaryFour.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
            this.cellSummaryFour.Name = StringLookup.Get(18485);
            this.cellSummaryFour.StylePriority.UseTextAlignment = false;
            this.cellSummaryFour.TextAlignment = TextAlignment.MiddleRight;
            this.cellSummaryFour.TextFormatString = StringLookup.Get(20142);
            this.cellSummaryFour.Weight = 0.7267501070604448D;
            // 
            // cellSummaryFive
            // 
            this.cellSummaryFive.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
            this.cellSummaryFive.Name = StringLookup.Get(18591);
            this.cellSummaryFive.StylePriority.UseTextAlignment = false;
            this.cellSummaryFive.TextAlignment = TextAlignment.MiddleRight;
            this.cellSummaryFive.TextFormatString = StringLookup.Get(20142);
            this.cellSummaryFive.Weight = 0.8782927213294732D;
            // 
            // invoiceDataSource
            // 
            this.invoiceDataSource.DataSource = typeof(InvoiceViewModel);
            this.invoiceDataSource.Name = StringLookup.Get(30227);
            // 
            // groupHeaderService
            // 
            this.groupHeaderService.Controls.AddRange(new XRControl[] {
                this.labelWatermarkText,
                this.labelSummary,
                this.labelGroupTitle,
                this.tableDiagnosis});
            this.groupHeaderService.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(30262), XRColumnSortOrder.Ascending)});
            this.groupHeaderService.HeightF = 161.8055F;
            this.groupHeaderService.Level = 2;
            this.groupHeaderService.Name = StringLookup.Get(20191);
            this.groupHeaderService.SubBands.AddRange(new SubBand[] {
                this.subBandDetails});
            // 
            // labelWatermarkText
            // 
            this.labelWatermarkText.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30297))});
            this.labelWatermarkText.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.labelWatermarkText.LocationFloat = new PointFloat(30.25186F, 12.66667F);
            this.labelWatermarkText.Name = StringLookup.Get(7262);
            this.labelWatermarkText.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelWatermarkText.SizeF = new SizeF(316.3195F, 23F);
            this.labelWatermarkText.StylePriority.UseFont = false;
            this.labelWatermarkText.Text = StringLookup.Get(7262);
            // 
            // labelSummary
            // 
            this.labelSummary.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30336))});
            this.labelSummary.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.labelSummary.LocationFloat = new PointFloat(30.25186F, 58.66668F);
            this.labelSummary.Name = StringLookup.Get(6710);
            this.labelSummary.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSummary.SizeF = new SizeF(316.3195F, 63.34724F);
            this.labelSummary.StylePriority.UseFont = false;
            // 
            // tableDiagnosis
            // 
            this.tableDiagnosis.BorderColor = Color.Silver;
            this.tableDiagnosis.Borders = BorderSide.All;
            this.tableDiagnosis.BorderWidth = 0.5F;
            this.tableDiagnosis.LocationFloat = new PointFloat(431.5084F, 0F);
            this.tableDiagnosis.Name = StringLookup.Get(7650);
            this.tableDiagnosis.Rows.AddRange(new XRTableRow[] {
                this.rowDiagnosis,
                this.rowDiagnosisDescription,
                this.rowProcedureTotal,
                this.rowNotes,
                this.rowFooter});
            this.tableDiagnosis.SizeF = new SizeF(365.4915F, 152.0834F);
            this.tableDiagnosis.StylePriority.UseBorderColor = false;
            this.tableDiagnosis.StylePriority.UseBorders = false;
            this.tableDiagnosis.StylePriority.UseBorderWidth = false;
            // 
            // rowDiagnosis
            // 
            this.rowDiagnosis.Cells.AddRange(new XRTableCell[] {
                this.cellDiagnosisCode});
            this.rowDiagnosis.Name = StringLookup.Get(7667);
            this.rowDiagnosis.Weight = 0.6575344218122801D;
            // 
            // cellDiagnosisCode
            // 
            this.cellDiagnosisCode.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.cellDiagnosisCode.Name = StringLookup.Get(7690);
            this.cellDiagnosisCode.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellDiagnosisCode.StylePriority.UseFont = false;
            this.cellDiagnosisCode.StylePriority.UsePadding = false;
            this.cellDiagnosisCode.StylePriority.UseTextAlignment = false;
            this.cellDiagnosisCode.Text = StringLookup.Get(20539);
            this.cellDiagnosisCode.TextAlignment = TextAlignment.MiddleLeft;
            this.cellDiagnosisCode.Weight = 2D;
            // 
            // rowDiagnosisDescription
            // 
            this.rowDiagnosisDescription.Cells.AddRange(new XRTableCell[] {
                this.cellDiagnosisText});
            this.rowDiagnosisDescription.Name = StringLookup.Get(12364);
            this.rowDiagnosisDescription.Weight = 1.4273971266929495D;
            // 
            // cellDiagnosisText
            // 
            this.cellDiagnosisText.Controls.AddRange(new XRControl[] {
                this.tableProcedure});
            this.cellDiagnosisText.Name = StringLookup.Get(7762);
            this.cellDiagnosisText.Weight = 2D;
            // 
            // tableProcedure
            // 
            this.tableProcedure.LocationFloat = new PointFloat(2.991486F, 0F);
            this.tableProcedure.Name = StringLookup.Get(17839);
            this.tableProcedure.Rows.AddRange(new XRTableRow[] {
                this.rowProcedure});
            this.tableProcedure.SizeF = new SizeF(352.5001F, 38.66665F);
            // 
            // rowProcedure
            // 
            this.rowProcedure.BorderColor = Color.Transparent;
            this.rowProcedure.Cells.AddRange(new XRTableCell[] {
                this.cellProcedureCode,
                this.cellProcedureDate,
                this.cellProcedureDoctor,
                this.cellProcedureFee});
            this.rowProcedure.Name = StringLookup.Get(18200);
            this.rowProcedure.StylePriority.UseBorderColor = false;
            this.rowProcedure.Weight = 1.546666023763119D;
            // 
            // cellProcedureCode
            // 
            this.cellProcedureCode.Controls.AddRange(new XRControl[] {
                this.pictureSignature,
                this.shapeBorderTop});
            this.cellProcedureCode.Name = StringLookup.Get(7724);
            this.cellProcedureCode.Weight = 1D;
            // 
            // pictureSignature
            // 
            this.pictureSignature.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.pictureSignature.LocationFloat = new PointFloat(10F, 5.333324F);
            this.pictureSignature.Name = StringLookup.Get(20678);
            this.pictureSignature.SizeF = new SizeF(50F, 28F);
            this.pictureSignature.Sizing = ImageSizeMode.StretchImage;
            // 
            // shapeBorderTop
            // 
            this.shapeBorderTop.BorderWidth = 1F;
            this.shapeBorderTop.LocationFloat = new PointFloat(63.25012F, 11.99999F);
            this.shapeBorderTop.Name = StringLookup.Get(17337);
            this.shapeBorderTop.Shape = shapeRectangle1;
            this.shapeBorderTop.SizeF = new SizeF(20.13889F, 16.66667F);
            this.shapeBorderTop.StylePriority.UseBorderWidth = false;
            // 
            // cellProcedureDate
            // 
            this.cellProcedureDate.Controls.AddRange(new XRControl[] {
                this.pictureWatermarkOne,
                this.shapeDivider});
            this.cellProcedureDate.Name = StringLookup.Get(7796);
            this.cellProcedureDate.Weight = 1D;
            // 
            // pictureWatermarkOne
            // 
            this.pictureWatermarkOne.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20705)));
            this.pictureWatermarkOne.LocationFloat = new PointFloat(10.00004F, 5.333324F);
            this.pictureWatermarkOne.Name = StringLookup.Get(20756);
            this.pictureWatermarkOne.SizeF = new SizeF(50F, 28F);
            this.pictureWatermarkOne.Sizing = ImageSizeMode.StretchImage;
            // 
            // shapeDivider
            // 
            this.shapeDivider.BorderWidth = 1F;
            this.shapeDivider.LocationFloat = new PointFloat(64.22729F, 11.99999F);
            this.shapeDivider.Name = StringLookup.Get(16876);
            this.shapeDivider.Shape = shapeRectangle2;
            this.shapeDivider.SizeF = new SizeF(20.13889F, 16.66667F);
            this.shapeDivider.StylePriority.UseBorderWidth = false;
            // 
            // cellProcedureDoctor
            // 
            this.cellProcedureDoctor.Controls.AddRange(new XRControl[] {
                this.pictureWatermarkTwo,
                this.shapeBorderMiddle});
            this.cellProcedureDoctor.Name = StringLookup.Get(17487);
            this.cellProcedureDoctor.Weight = 1D;
            // 
            // pictureWatermarkTwo
            // 
            this.pictureWatermarkTwo.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20783)));
            this.pictureWatermarkTwo.LocationFloat = new PointFloat(10.44067F, 5.333324F);
            this.pictureWatermarkTwo.Name = StringLookup.Get(20834);
            this.pictureWatermarkTwo.SizeF = new SizeF(50F, 28F);
            this.pictureWatermarkTwo.Sizing = ImageSizeMode.StretchImage;
            // 
            // shapeBorderMiddle
            // 
            this.shapeBorderMiddle.BorderWidth = 1F;
            this.shapeBorderMiddle.LocationFloat = new PointFloat(63.65155F, 11.99999F);
            this.shapeBorderMiddle.Name = StringLookup.Get(16848);
            this.shapeBorderMiddle.Shape = shapeRectangle3;
            this.shapeBorderMiddle.SizeF = new SizeF(20.13889F, 16.66667F);
            this.shapeBorderMiddle.StylePriority.UseBorderWidth = false;
            // 
            // cellProcedureFee
            // 
            this.cellProcedureFee.Controls.AddRange(new XRControl[] {
                this.pictureWatermarkThree,
                this.shapeBorderBottom});
            this.cellProcedureFee.Name = StringLookup.Get(17545);
            this.cellProcedureFee.Weight = 0.9852605256781558D;
            // 
            // pictureWatermarkThree
            // 
            this.pictureWatermarkThree.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20861)));
            this.pictureWatermarkThree.LocationFloat = new PointFloat(9.999974F, 5.333324F);
            this.pictureWatermarkThree.Name = StringLookup.Get(20912);
            this.pictureWatermarkThree.SizeF = new SizeF(50F, 28F);
            this.pictureWatermarkThree.Sizing = ImageSizeMode.StretchImage;
            // 
            // shapeBorderBottom
            // 
            this.shapeBorderBottom.BorderWidth = 1F;
            this.shapeBorderBottom.LocationFloat = new PointFloat(64.99994F, 11.99999F);
            this.shapeBorderBottom.Name = StringLookup.Get(16831);
            this.shapeBorderBottom.Shape = shapeRectangle4;
            this.shapeBorderBottom.SizeF = new SizeF(20.13889F, 16.66667F);
            this.shapeBorderBottom.StylePriority.UseBorderWidth = false;
            // 
            // rowProcedureTotal
            // 
            this.rowProcedureTotal.Cells.AddRange(new XRTableCell[] {
                this.cellProcedureTotalLabel,
                this.cellProcedureTotalValue});
            this.rowProcedureTotal.Name = StringLookup.Get(12069);
            this.rowProcedureTotal.Weight = 0.9493143069913844D;
            // 
            // cellProcedureTotalLabel
            // 
            this.cellProcedureTotalLabel.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.cellProcedureTotalLabel.Name = StringLookup.Get(17129);
            this.cellProcedureTotalLabel.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.cellProcedureTotalLabel.StylePriority.UseFont = false;
            this.cellProcedureTotalLabel.StylePriority.UsePadding = false;
            this.cellProcedureTotalLabel.Text = StringLookup.Get(20939);
            this.cellProcedureTotalLabel.Weight = 1D;
            // 
            // cellProcedureTotalValue
            // 
            this.cellProcedureTotalValue.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.cellProcedureTotalValue.Name = StringLookup.Get(17209);
            this.cellProcedureTotalValue.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.cellProcedureTotalValue.StylePriority.UseFont = false;
            this.cellProcedureTotalValue.StylePriority.UsePadding = false;
            this.cellProcedureTotalValue.Text = StringLookup.Get(20962);
            this.cellProcedureTotalValue.Weight = 1D;
            // 
            // rowNotes
            // 
            this.rowNotes.Cells.AddRange(new XRTableCell[] {
                this.cellNotesLabel,
                this.cellNotesValue});
            this.rowNotes.Name = StringLookup.Get(20991);
            this.rowNotes.Weight = 0.9771696386933757D;
            // 
            // cellNotesLabel
            // 
            this.cellNotesLabel.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.cellNotesLabel.Name = StringLookup.Get(17354);
            this.cellNotesLabel.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.cellNotesLabel.StylePriority.UseFont = false;
            this.cellNotesLabel.StylePriority.UsePadding = false;
            this.cellNotesLabel.Text = StringLookup.Get(21016);
            this.cellNotesLabel.Weight = 1D;
            // 
            // cellNotesValue
            // 
            this.cellNotesValue.Font = new DXFont(StringLookup.Get(5930), 6F);
            this.cellNotesValue.Name = StringLookup.Get(17381);
            this.cellNotesValue.Padding = new PaddingInfo(2, 0, 3, 0, 100F);
            this.cellNotesValue.StylePriority.UseFont = false;
            this.cellNotesValue.StylePriority.UsePadding = false;
            this.cellNotesValue.Text = StringLookup.Get(21035);
            this.cellNotesValue.Weight = 1D;
            // 
            // rowFooter
            // 
            this.rowFooter.Cells.AddRange(new XRTableCell[] {
                this.cellFooterLabel,
                this.cellFooterValue});
            this.rowFooter.Name = StringLookup.Get(21054);
            this.rowFooter.Weight = 0.9885845058100102D;
            // 
            // cellFooterLabel
            // 
            this.cellFooterLabel.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cellFooterLabel.Name = StringLookup.Get(17408);
            this.cellFooterLabel.Padding = new PaddingInfo(1, 1, 1, 1, 100F);
            this.cellFooterLabel.StylePriority.UseFont = false;
            this.cellFooterLabel.StylePriority.UsePadding = false;
            this.cellFooterLabel.StylePriority.UseTextAlignment = false;
            this.cellFooterLabel.Text = StringLookup.Get(21079);
            this.cellFooterLabel.TextAlignment = TextAlignment.BottomRight;
            this.cellFooterLabel.Weight = 1D;
            // 
            // cellFooterValue
            // 
            this.cellFooterValue.Name = StringLookup.Get(17435);
            this.cellFooterValue.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.cellFooterValue.StylePriority.UsePadding = false;
            this.cellFooterValue.Weight = 1D;
            // 
            // subBandDetails
            // 
            this.subBandDetails.Controls.AddRange(new XRControl[] {
                this.labelGroupNote});
            this.subBandDetails.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.subBandDetails.HeightF = 15.69444F;
            this.subBandDetails.Name = StringLookup.Get(15148);
            // 
            // groupFooterService
            // 
            this.groupFooterService.Controls.AddRange(new XRControl[] {
                this.labelSignature,
                this.labelPayerTitle});
            this.groupFooterService.HeightF = 23.00001F;
            this.groupFooterService.Name = StringLookup.Get(20230);
            // 
            // labelSignature
            // 
            this.labelSignature.AutoWidth = true;
            this.labelSignature.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.labelSignature.LocationFloat = new PointFloat(138.8448F, 0F);
            this.labelSignature.Name = StringLookup.Get(7614);
            this.labelSignature.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSignature.SizeF = new SizeF(603.2894F, 22.99999F);
            this.labelSignature.StylePriority.UseFont = false;
            this.labelSignature.StylePriority.UseTextAlignment = false;
            this.labelSignature.Text = StringLookup.Get(20265);
            this.labelSignature.TextAlignment = TextAlignment.MiddleRight;
            // 
            // labelPayerTitle
            // 
            this.labelPayerTitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.labelPayerTitle.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.labelPayerTitle.LocationFloat = new PointFloat(742.6758F, 0F);
            this.labelPayerTitle.Name = StringLookup.Get(6654);
            this.labelPayerTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPayerTitle.SizeF = new SizeF(54.32391F, 23F);
            this.labelPayerTitle.StylePriority.UseFont = false;
            this.labelPayerTitle.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = SummaryRunning.Group;
            this.labelPayerTitle.Summary = xrSummary1;
            this.labelPayerTitle.TextAlignment = TextAlignment.MiddleRight;
            this.labelPayerTitle.TextFormatString = StringLookup.Get(20142);
            // 
            // groupHeaderDetails
            // 
            this.groupHeaderDetails.Controls.AddRange(new XRControl[] {
                this.tableDetails});
            this.groupHeaderDetails.HeightF = 38.3796F;
            this.groupHeaderDetails.Level = 1;
            this.groupHeaderDetails.Name = StringLookup.Get(29929);
            this.groupHeaderDetails.RepeatEveryPage = true;
            // 
            // tableDetails
            // 
            this.tableDetails.LocationFloat = new PointFloat(0F, 0F);
            this.tableDetails.Name = StringLookup.Get(17984);
            this.tableDetails.Rows.AddRange(new XRTableRow[] {
                this.rowDetails});
            this.tableDetails.SizeF = new SizeF(797.0001F, 38.3796F);
            // 
            // rowDetails
            // 
            this.rowDetails.BackColor = Color.FromArgb(189, 217, 247);
            this.rowDetails.Cells.AddRange(new XRTableCell[] {
                this.cellDetailOne,
                this.cellDetailTwo,
                this.cellDetailThree,
                this.cellDetailFour,
                this.cellDetailFive,
                this.cellDetailSix});
            this.rowDetails.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.rowDetails.Name = StringLookup.Get(18406);
            this.rowDetails.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.rowDetails.StylePriority.UseBackColor = false;
            this.rowDetails.StylePriority.UseFont = false;
            this.rowDetails.StylePriority.UsePadding = false;
            this.rowDetails.StylePriority.UseTextAlignment = false;
            this.rowDetails.TextAlignment = TextAlignment.MiddleLeft;
            this.rowDetails.Weight = 1.5351841735839842D;
            // 
            // cellDetailOne
            // 
            this.cellDetailOne.Multiline = true;
            this.cellDetailOne.Name = StringLookup.Get(17609);
            this.cellDetailOne.Text = StringLookup.Get(22590);
            this.cellDetailOne.Weight = 1D;
            // 
            // cellDetailTwo
            // 
            this.cellDetailTwo.Name = StringLookup.Get(17702);
            this.cellDetailTwo.StylePriority.UseTextAlignment = false;
            this.cellDetailTwo.Text = StringLookup.Get(22635);
            this.cellDetailTwo.TextAlignment = TextAlignment.MiddleCenter;
            this.cellDetailTwo.Weight = 0.7402228369731332D;
            // 
            // cellDetailThree
            // 
            this.cellDetailThree.Name = StringLookup.Get(17729);
            this.cellDetailThree.Text = StringLookup.Get(22652);
            this.cellDetailThree.Weight = 1.8234014412878374D;
            // 
            // cellDetailFour
            // 
            this.cellDetailFour.Name = StringLookup.Get(18001);
            this.cellDetailFour.StylePriority.UseTextAlignment = false;
            this.cellDetailFour.Text = StringLookup.Get(22675);
            this.cellDetailFour.TextAlignment = TextAlignment.MiddleCenter;
            this.cellDetailFour.Weight = 0.5715557303222443D;
            // 
            // cellDetailFive
            // 
            this.cellDetailFive.Name = StringLookup.Get(22686);
            this.cellDetailFive.StylePriority.UseTextAlignment = false;
            this.cellDetailFive.Text = StringLookup.Get(22713);
            this.cellDetailFive.TextAlignment = TextAlignment.MiddleRight;
            this.cellDetailFive.Weight = 0.7267501070604448D;
            // 
            // cellDetailSix
            // 
            this.cellDetailSix.Name = StringLookup.Get(22734);
            this.cellDetailSix.StylePriority.UseTextAlignment = false;
            this.cellDetailSix.Text = StringLookup.Get(15317);
            this.cellDetailSix.TextAlignment = TextAlignment.MiddleRight;
            this.cellDetailSix.Weight = 0.8782927213294732D;
            // 
            // groupHeaderExtra
            // 
            this.groupHeaderExtra.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(7296), XRColumnSortOrder.Ascending)});
            this.groupHeaderExtra.HeightF = 0F;
            this.groupHeaderExtra.Name = StringLookup.Get(20360);
            // 
            // groupFooterExtra
            // 
            this.groupFooterExtra.Controls.AddRange(new XRControl[] {
                this.labelSignatureName,
                this.labelExtraFooter});
            this.groupFooterExtra.HeightF = 25F;
            this.groupFooterExtra.Level = 1;
            this.groupFooterExtra.Name = StringLookup.Get(20395);
            // 
            // labelSignatureName
            // 
            this.labelSignatureName.AutoWidth = true;
            this.labelSignatureName.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.labelSignatureName.LocationFloat = new PointFloat(138.8448F, 0F);
            this.labelSignatureName.Name = StringLookup.Get(7414);
            this.labelSignatureName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSignatureName.SizeF = new SizeF(603.2894F, 22.99999F);
            this.labelSignatureName.StylePriority.UseFont = false;
            this.labelSignatureName.StylePriority.UseTextAlignment = false;
            this.labelSignatureName.Text = StringLookup.Get(30379);
            this.labelSignatureName.TextAlignment = TextAlignment.MiddleRight;
            // 
            // labelExtraFooter
            // 
            this.labelExtraFooter.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.labelExtraFooter.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.labelExtraFooter.LocationFloat = new PointFloat(742.6758F, 0F);
            this.labelExtraFooter.Name = StringLookup.Get(20487);
            this.labelExtraFooter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelExtraFooter.SizeF = new SizeF(54.32422F, 23F);
            this.labelExtraFooter.StylePriority.UseFont = false;
            this.labelExtraFooter.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = SummaryRunning.Group;
            this.labelExtraFooter.Summary = xrSummary2;
            this.labelExtraFooter.TextAlignment = TextAlignment.MiddleRight;
            this.labelExtraFooter.TextFormatString = StringLookup.Get(20142);
            // 
            // detailReportThird
            // 
            this.detailReportThird.Bands.AddRange(new Band[] {
                this.detailBandThird,
                this.groupHeaderPayer});
            this.detailReportThird.DataMember = StringLookup.Get(14412);
            this.detailReportThird.DataSource = this.invoiceDataSource;
            this.detailReportThird.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
            this.detailReportThird.Level = 1;
            this.detailReportThird.Name = StringLookup.Get(9522);
            // 
            // detailBandThird
            // 
            this.detailBandThird.Controls.AddRange(new XRControl[] {
                this.tableInsurance});
            this.detailBandThird.HeightF = 25F;
            this.detailBandThird.Name = StringLookup.Get(21209);
            this.detailBandThird.SubBands.AddRange(new SubBand[] {
                this.subBandExtra});
            // 
            // tableInsurance
            // 
            this.tableInsurance.LocationFloat = new PointFloat(0F, 0F);
            this.tableInsurance.Name = StringLookup.Get(11484);
            this.tableInsurance.Rows.AddRange(new XRTableRow[] {
                this.rowInsurance});
            this.tableInsurance.SizeF = new SizeF(797F, 25F);
            // 
            // rowInsurance
            // 
            this.rowInsurance.Cells.AddRange(new XRTableCell[] {
                this.cellInsuranceName,
                this.cellInsuranceNumber,
                this.cellInsuranceAmount,
                this.cellInsuranceDate});
            this.rowInsurance.Name = StringLookup.Get(11160);
            this.rowInsurance.Weight = 11.5D;
            // 
            // cellInsuranceName
            // 
            this.cellInsuranceName.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
            this.cellInsuranceName.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.cellInsuranceName.Name = StringLookup.Get(8144);
            this.cellInsuranceName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellInsuranceName.StylePriority.UseFont = false;
            this.cellInsuranceName.StylePriority.UsePadding = false;
            this.cellInsuranceName.StylePriority.UseTextAlignment = false;
            this.cellInsuranceName.Text = StringLookup.Get(8144);
            this.cellInsuranceName.TextAlignment = TextAlignment.MiddleLeft;
            this.cellInsuranceName.Weight = 0.2518891687657431D;
            // 
            // cellInsuranceNumber
            // 
            this.cellInsuranceNumber.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
            this.cellInsuranceNumber.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.cellInsuranceNumber.Name = StringLookup.Get(11732);
            this.cellInsuranceNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellInsuranceNumber.StylePriority.UseFont = false;
            this.cellInsuranceNumber.StylePriority.UsePadding = false;
            this.cellInsuranceNumber.StylePriority.UseTextAlignment = false;
            this.cellInsuranceNumber.Text = StringLookup.Get(11732);
            this.cellInsuranceNumber.TextAlignment = TextAlignment.MiddleLeft;
            this.cellInsuranceNumber.Weight = 0.2518891687657431D;
            // 
            // cellInsuranceAmount
            // 
            this.cellInsuranceAmount.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.cellInsuranceAmount.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.cellInsuranceAmount.Name = StringLookup.Get(11759);
            this.cellInsuranceAmount.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellInsuranceAmount.StylePriority.UseFont = false;
            this.cellInsuranceAmount.StylePriority.UsePadding = false;
            this.cellInsuranceAmount.StylePriority.UseTextAlignment = false;
            this.cellInsuranceAmount.Text = StringLookup.Get(11759);
            this.cellInsuranceAmount.TextAlignment = TextAlignment.MiddleLeft;
            this.cellInsuranceAmount.Weight = 0.2518891687657431D;
            // 
            // cellInsuranceDate
            // 
            this.cellInsuranceDate.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
            this.cellInsuranceDate.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.cellInsuranceDate.Name = StringLookup.Get(11786);
            this.cellInsuranceDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellInsuranceDate.StylePriority.UseFont = false;
            this.cellInsuranceDate.StylePriority.UsePadding = false;
            this.cellInsuranceDate.StylePriority.UseTextAlignment = false;
            this.cellInsuranceDate.TextAlignment = TextAlignment.MiddleRight;
            this.cellInsuranceDate.TextFormatString = StringLookup.Get(20142);
            this.cellInsuranceDate.Weight = 0.2518891687657431D;
            // 
            // subBandExtra
            // 
            this.subBandExtra.Controls.AddRange(new XRControl[] {
                this.richTextTerms});
            this.subBandExtra.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.subBandExtra.HeightF = 23F;
            this.subBandExtra.Name = StringLookup.Get(21244);
            // 
            // richTextTerms
            // 
            this.richTextTerms.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
            this.richTextTerms.Font = new DXFont(StringLookup.Get(10242), 9.75F);
            this.richTextTerms.LocationFloat = new PointFloat(0F, 0F);
            this.richTextTerms.Name = StringLookup.Get(11948);
            this.richTextTerms.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextTerms.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.richTextTerms.SizeF = new SizeF(796.9996F, 23F);
            // 
            // groupHeaderPayer
            // 
            this.groupHeaderPayer.Controls.AddRange(new XRControl[] {
                this.tablePayer});
            this.groupHeaderPayer.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(21283), XRColumnSortOrder.Ascending)});
            this.groupHeaderPayer.HeightF = 50F;
            this.groupHeaderPayer.Name = StringLookup.Get(21302);
            this.groupHeaderPayer.RepeatEveryPage = true;
            // 
            // tablePayer
            // 
            this.tablePayer.BackColor = Color.Gainsboro;
            this.tablePayer.LocationFloat = new PointFloat(0F, 0F);
            this.tablePayer.Name = StringLookup.Get(11838);
            this.tablePayer.Rows.AddRange(new XRTableRow[] {
                this.rowExtra,
                this.rowPayer});
            this.tablePayer.SizeF = new SizeF(797F, 50F);
            this.tablePayer.StylePriority.UseBackColor = false;
            // 
            // rowExtra
            // 
            this.rowExtra.Cells.AddRange(new XRTableCell[] {
                this.cellExtra});
            this.rowExtra.Name = StringLookup.Get(7891);
            this.rowExtra.Weight = 11.5D;
            // 
            // cellExtra
            // 
            this.cellExtra.BackColor = Color.Transparent;
            this.cellExtra.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.cellExtra.Name = StringLookup.Get(7830);
            this.cellExtra.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellExtra.StylePriority.UseBackColor = false;
            this.cellExtra.StylePriority.UseFont = false;
            this.cellExtra.StylePriority.UsePadding = false;
            this.cellExtra.StylePriority.UseTextAlignment = false;
            this.cellExtra.Text = StringLookup.Get(21329);
            this.cellExtra.TextAlignment = TextAlignment.MiddleLeft;
            this.cellExtra.Weight = 1.0075566750629723D;
            // 
            // rowPayer
            // 
            this.rowPayer.Cells.AddRange(new XRTableCell[] {
                this.cellPayerName,
                this.cellPayerCode,
                this.cellPayerAmount,
                this.cellPayerDate});
            this.rowPayer.Name = StringLookup.Get(11501);
            this.rowPayer.Weight = 11.5D;
            // 
            // cellPayerName
            // 
            this.cellPayerName.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cellPayerName.Name = StringLookup.Get(12719);
            this.cellPayerName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellPayerName.StylePriority.UseFont = false;
            this.cellPayerName.StylePriority.UsePadding = false;
            this.cellPayerName.StylePriority.UseTextAlignment = false;
            this.cellPayerName.Text = StringLookup.Get(15246);
            this.cellPayerName.TextAlignment = TextAlignment.MiddleLeft;
            this.cellPayerName.Weight = 0.2518891687657431D;
            // 
            // cellPayerCode
            // 
            this.cellPayerCode.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cellPayerCode.Name = StringLookup.Get(12746);
            this.cellPayerCode.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellPayerCode.StylePriority.UseFont = false;
            this.cellPayerCode.StylePriority.UsePadding = false;
            this.cellPayerCode.StylePriority.UseTextAlignment = false;
            this.cellPayerCode.Text = StringLookup.Get(21366);
            this.cellPayerCode.TextAlignment = TextAlignment.MiddleLeft;
            this.cellPayerCode.Weight = 0.2518891687657431D;
            // 
            // cellPayerAmount
            // 
            this.cellPayerAmount.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cellPayerAmount.Name = StringLookup.Get(12927);
            this.cellPayerAmount.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellPayerAmount.StylePriority.UseFont = false;
            this.cellPayerAmount.StylePriority.UsePadding = false;
            this.cellPayerAmount.StylePriority.UseTextAlignment = false;
            this.cellPayerAmount.Text = StringLookup.Get(21375);
            this.cellPayerAmount.TextAlignment = TextAlignment.MiddleLeft;
            this.cellPayerAmount.Weight = 0.2518891687657431D;
            // 
            // cellPayerDate
            // 
            this.cellPayerDate.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cellPayerDate.Name = StringLookup.Get(12424);
            this.cellPayerDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.cellPayerDate.StylePriority.UseFont = false;
            this.cellPayerDate.StylePriority.UsePadding = false;
            this.cellPayerDate.StylePriority.UseTextAlignment = false;
            this.cellPayerDate.Text = StringLookup.Get(15317);
            this.cellPayerDate.TextAlignment = TextAlignment.MiddleRight;
            this.cellPayerDate.Weight = 0.2518891687657431D;
            // 
            // groupFooterDetails
            // 
            this.groupFooterDetails.Controls.AddRange(new XRControl[] {
                this.labelDetailsFooter});
            this.groupFooterDetails.HeightF = 28.125F;
            this.groupFooterDetails.Name = StringLookup.Get(21404);
            // 
            // labelDetailsFooter
            // 
            this.labelDetailsFooter.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.labelDetailsFooter.LocationFloat = new PointFloat(497.75F, 0F);
            this.labelDetailsFooter.Name = StringLookup.Get(7016);
            this.labelDetailsFooter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.labelDetailsFooter.SizeF = new SizeF(299.2498F, 23F);
            this.labelDetailsFooter.StylePriority.UseFont = false;
            this.labelDetailsFooter.StylePriority.UseTextAlignment = false;
            this.labelDetailsFooter.Text = StringLookup.Get(21447);
            this.labelDetailsFooter.TextAlignment = TextAlignment.MiddleRight;
            // 
            // parameterReportDate
            // 
            this.parameterReportDate.Name = StringLookup.Get(21492);
            this.parameterReportDate.Type = typeof(bool);
            this.parameterReportDate.ValueInfo = StringLookup.Get(10051);
            // 
            // parameterReportNumber
            // 
            this.parameterReportNumber.Name = StringLookup.Get(21539);
            // 
            // fieldDiscount
            // 
            this.fieldDiscount.DataMember = StringLookup.Get(14412);
            this.fieldDiscount.Expression = StringLookup.Get(27933);
            this.fieldDiscount.Name = StringLookup.Get(27966);
            // 
            // InvoiceInsurance_Old
            // 
            this.Bands.AddRange(new Band[] {
                this.detailBand,
                this.topMarginBand,
                this.bottomMarginBand,
                this.groupHeaderInvoice,
                this.detailReportFirst,
                this.detailReportThird,
                this.groupFooterDetails});
            this.CalculatedFields.AddRange(new CalculatedField[] {
                this.fieldDiscount});
            this.ComponentStorage.AddRange(new IComponent[] {
                this.invoiceDataSource});
            this.DataSource = this.invoiceDataSource;
            this.Margins = new DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new Parameter[] {
                this.parameterInvoiceId,
                this.parameterPatientName,
                this.parameterAmount,
                this.parameterDueDate,
                this.parameterReportDate,
                this.parameterReportNumber});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(14244);
            this.BeforePrint += new BeforePrintEventHandler(this.IgnoreBeforePrint);
            this.AfterPrint += new System.EventHandler(this.ApplyPageWatermarks);
            ((ISupportInitialize)(this.richTextNotes)).EndInit();
            ((ISupportInitialize)(this.tableServiceTotals)).EndInit();
            ((ISupportInitialize)(this.tableFooter)).EndInit();
            ((ISupportInitialize)(this.invoiceDataSource)).EndInit();
            ((ISupportInitialize)(this.tableDiagnosis)).EndInit();
            ((ISupportInitialize)(this.tableProcedure)).EndInit();
            ((ISupportInitialize)(this.tableDetails)).EndInit();
            ((ISupportInitialize)(this.tableInsurance)).EndInit();
            ((ISupportInitialize)(this.richTextTerms)).EndInit();
            ((ISupportInitialize)(this.tablePayer)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
