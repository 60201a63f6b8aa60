/*
 * Builds this fax report's whole layout in code. It creates bands, labels, tables, a barcode, rich
 * text and a subreport, and prints them from an object data source typed on the reference-lab view
 * model. The outer group header sorts rows by SampleID, then ID, and the inner header by ID alone.
 * A detail report band walks the TestResultsReport member and nests a second band for
 * ForeignStatusComments. Most text comes from expression bindings evaluated at BeforePrint, which
 * override any fixed Text set on the same control. Designer Name strings differ from field names,
 * and resource keys use the Name strings.
 */
#pragma warning disable 1591

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
	public partial class ReferenceLabFax : DevExpress.XtraReports.UI.XtraReport
	{
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceLabFax));
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.panelFooter = new DevExpress.XtraReports.UI.XRPanel();
            this.labelPanelOne = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPanelTwo = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPanelThree = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPanelFour = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterOne = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterTwo = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterThree = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterFour = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterFive = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterSix = new DevExpress.XtraReports.UI.XRLabel();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.labelBillingNote = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFaxNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFaxDate = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFaxTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.labelBillingTwo = new DevExpress.XtraReports.UI.XRLabel();
            this.pageInfoNumber = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageInfoDate = new DevExpress.XtraReports.UI.XRPageInfo();
            this.groupHeaderPatient = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.labelBillingThree = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSubreportTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSubreportOne = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSubreportTwo = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPatientName = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPatientId = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPatientBirthDate = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPatientSex = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSubreportThree = new DevExpress.XtraReports.UI.XRLabel();
            this.parameterFacility = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderTests = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tableSummary = new DevExpress.XtraReports.UI.XRTable();
            this.rowSummary = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSummary = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableTests = new DevExpress.XtraReports.UI.XRTable();
            this.rowSummaryTotal = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSummaryTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowTestsHeader = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTestsHeader = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryCount = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowTestsData = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTestName = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryNote = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTestResult = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTestFlag = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowTestsFooter = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTestsFooterOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryStatus = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTestsFooterTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTestsFooterThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowNotes = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellNotesOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellNotesTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellNotesThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellNotesFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowSignature = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSignatureName = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSignatureDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowContact = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellContactOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellContactTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowBilling = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellBillingOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellBillingTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellContactThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellContactFour = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableFooter = new DevExpress.XtraReports.UI.XRTable();
            this.rowFooter = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellFooter = new DevExpress.XtraReports.UI.XRTableCell();
            this.barcodeSpecimen = new DevExpress.XtraReports.UI.XRBarCode();
            this.labelBillingOne = new DevExpress.XtraReports.UI.XRLabel();
            this.rowBillingFooter = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellBillingFooter = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableBillingFooter = new DevExpress.XtraReports.UI.XRTable();
            this.rowBillingFooterTwo = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellBillingFooterOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellBillingFooterTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellBillingFooterThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailReportSummary = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailSummary = new DevExpress.XtraReports.UI.DetailBand();
            this.tableDetail = new DevExpress.XtraReports.UI.XRTable();
            this.rowDetail = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellDetailOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSubreportOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDetailThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBandBilling = new DevExpress.XtraReports.UI.SubBand();
            this.richTextDisclaimer = new DevExpress.XtraReports.UI.XRRichText();
            this.groupHeaderSection = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tableSection = new DevExpress.XtraReports.UI.XRTable();
            this.rowSection = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSectionOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSectionTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSubreportTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSectionThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailReportBilling = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailBilling = new DevExpress.XtraReports.UI.DetailBand();
            this.labelBillingHeader = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFooterSection = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.tableSectionFooter = new DevExpress.XtraReports.UI.XRTable();
            this.rowSectionFooter = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSectionFooterOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSectionFooterTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSectionFooterThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowTotal = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.richTextNotes = new DevExpress.XtraReports.UI.XRRichText();
            this.richTextComments = new DevExpress.XtraReports.UI.XRRichText();
            this.parameterPatientId = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterStartDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterEndDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterReportTitle = new DevExpress.XtraReports.Parameters.Parameter();
            this.billingSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.billingDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.tableSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableBillingFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextDisclaimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSectionFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.panelFooter,
            this.labelFooterOne,
            this.labelFooterTwo,
            this.labelFooterThree,
            this.labelFooterFour,
            this.labelFooterFive,
            this.labelFooterSix,
            this.billingSubreport});
            this.detailBand.HeightF = 129.5834F;
            this.detailBand.Name = "Detail";
            this.detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelPanelOne,
            this.labelPanelTwo,
            this.labelPanelThree,
            this.labelPanelFour});
            this.panelFooter.LocationFloat = new DevExpress.Utils.PointFloat(2.083333F, 98.95834F);
            this.panelFooter.Name = "xrPanel1";
            this.panelFooter.SizeF = new System.Drawing.SizeF(387.767F, 30.62502F);
            // 
            // labelPanelOne
            // 
            this.labelPanelOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelPanelOne.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labelPanelOne.Name = "BarcodeAccLabel";
            this.labelPanelOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPanelOne.SizeF = new System.Drawing.SizeF(223.9583F, 23F);
            this.labelPanelOne.StylePriority.UseFont = false;
            this.labelPanelOne.StylePriority.UseTextAlignment = false;
            this.labelPanelOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.labelPanelOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "(\'ACC: \' + ?Accession) ")});
            // 
            // labelPanelTwo
            // 
            this.labelPanelTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.labelPanelTwo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23F);
            this.labelPanelTwo.Name = "PurchaseOrderLabel";
            this.labelPanelTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPanelTwo.SizeF = new System.Drawing.SizeF(162.25F, 18F);
            this.labelPanelTwo.StylePriority.UseFont = false;
            this.labelPanelTwo.StylePriority.UseTextAlignment = false;
            this.labelPanelTwo.Text = "PurchaseOrderLabel";
            this.labelPanelTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.labelPanelTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "\'P. Ord#:\'+?PurchaseOrderNumber")});
            // 
            // labelPanelThree
            // 
            this.labelPanelThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.labelPanelThree.LocationFloat = new DevExpress.Utils.PointFloat(0F, 41.00001F);
            this.labelPanelThree.Name = "HealthCard_Label";
            this.labelPanelThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPanelThree.SizeF = new System.Drawing.SizeF(367.9723F, 18F);
            this.labelPanelThree.StylePriority.UseFont = false;
            this.labelPanelThree.StylePriority.UseTextAlignment = false;
            this.labelPanelThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.labelPanelThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "\'H) \' + ?HealthCard")});
            // 
            // labelPanelFour
            // 
            this.labelPanelFour.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.labelPanelFour.LocationFloat = new DevExpress.Utils.PointFloat(0F, 59.00001F);
            this.labelPanelFour.Name = "HospitalNumberLabel";
            this.labelPanelFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPanelFour.SizeF = new System.Drawing.SizeF(367.9723F, 18F);
            this.labelPanelFour.StylePriority.UseFont = false;
            this.labelPanelFour.StylePriority.UseTextAlignment = false;
            this.labelPanelFour.Text = "HospitalNumberLabel";
            this.labelPanelFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.labelPanelFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "\'M.R\'+?PatientMedicalRecordNumber")});
            // 
            // labelFooterOne
            // 
            this.labelFooterOne.BackColor = System.Drawing.Color.Transparent;
            this.labelFooterOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.labelFooterOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelFooterOne.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labelFooterOne.Name = "LastName3";
            this.labelFooterOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterOne.SizeF = new System.Drawing.SizeF(796.0001F, 29.79167F);
            this.labelFooterOne.StylePriority.UseBackColor = false;
            this.labelFooterOne.StylePriority.UseBorders = false;
            this.labelFooterOne.StylePriority.UseFont = false;
            this.labelFooterOne.StylePriority.UsePadding = false;
            this.labelFooterOne.StylePriority.UseTextAlignment = false;
            this.labelFooterOne.Text = "LastName";
            this.labelFooterOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // labelFooterTwo
            // 
            this.labelFooterTwo.BackColor = System.Drawing.Color.Transparent;
            this.labelFooterTwo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.labelFooterTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelFooterTwo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 68.68235F);
            this.labelFooterTwo.Name = "Patient";
            this.labelFooterTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterTwo.SizeF = new System.Drawing.SizeF(389.8504F, 27.98436F);
            this.labelFooterTwo.StylePriority.UseBackColor = false;
            this.labelFooterTwo.StylePriority.UseBorders = false;
            this.labelFooterTwo.StylePriority.UseFont = false;
            this.labelFooterTwo.StylePriority.UsePadding = false;
            this.labelFooterTwo.StylePriority.UseTextAlignment = false;
            this.labelFooterTwo.Text = "PatientLabel";
            this.labelFooterTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelFooterThree
            // 
            this.labelFooterThree.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.labelFooterThree.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 68.68235F);
            this.labelFooterThree.Name = "BarcodeOID";
            this.labelFooterThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterThree.SizeF = new System.Drawing.SizeF(11.45831F, 27.98437F);
            this.labelFooterThree.StylePriority.UseBorders = false;
            this.labelFooterThree.StylePriority.UsePadding = false;
            this.labelFooterThree.StylePriority.UseTextAlignment = false;
            this.labelFooterThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelFooterFour
            // 
            this.labelFooterFour.BackColor = System.Drawing.Color.Transparent;
            this.labelFooterFour.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.labelFooterFour.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelFooterFour.LocationFloat = new DevExpress.Utils.PointFloat(401.3087F, 68.68235F);
            this.labelFooterFour.Name = "Color";
            this.labelFooterFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterFour.SizeF = new System.Drawing.SizeF(394.6914F, 27.98436F);
            this.labelFooterFour.StylePriority.UseBackColor = false;
            this.labelFooterFour.StylePriority.UseBorders = false;
            this.labelFooterFour.StylePriority.UseFont = false;
            this.labelFooterFour.StylePriority.UsePadding = false;
            this.labelFooterFour.StylePriority.UseTextAlignment = false;
            this.labelFooterFour.Text = "ColorLabel";
            this.labelFooterFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelFooterFive
            // 
            this.labelFooterFive.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.labelFooterFive.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 96.66672F);
            this.labelFooterFive.Name = "BarcodeMatOID";
            this.labelFooterFive.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterFive.SizeF = new System.Drawing.SizeF(11.45831F, 32.91663F);
            this.labelFooterFive.StylePriority.UseBorders = false;
            this.labelFooterFive.StylePriority.UsePadding = false;
            this.labelFooterFive.StylePriority.UseTextAlignment = false;
            this.labelFooterFive.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelFooterSix
            // 
            this.labelFooterSix.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.labelFooterSix.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PrintableMaterialBarcode]")});
            this.labelFooterSix.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.labelFooterSix.LocationFloat = new DevExpress.Utils.PointFloat(401.3087F, 96.66672F);
            this.labelFooterSix.Name = "Color2";
            this.labelFooterSix.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterSix.SizeF = new System.Drawing.SizeF(394.6914F, 32.91663F);
            this.labelFooterSix.StylePriority.UseBorders = false;
            this.labelFooterSix.StylePriority.UseFont = false;
            this.labelFooterSix.StylePriority.UsePadding = false;
            this.labelFooterSix.StylePriority.UseTextAlignment = false;
            this.labelFooterSix.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelBillingNote,
            this.labelFaxNumber,
            this.labelFaxDate,
            this.labelFaxTitle});
            this.topMarginBand.HeightF = 118.6666F;
            this.topMarginBand.Name = "TopMargin";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelBillingNote
            // 
            this.labelBillingNote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PrintableMaterialBarcode]")});
            this.labelBillingNote.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelBillingNote.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.43753F);
            this.labelBillingNote.Multiline = true;
            this.labelBillingNote.Name = "xrPageInfo2";
            this.labelBillingNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelBillingNote.SizeF = new System.Drawing.SizeF(527.514F, 52.16666F);
            this.labelBillingNote.StylePriority.UseFont = false;
            this.labelBillingNote.StylePriority.UseTextAlignment = false;
            this.labelBillingNote.Text = "xrPageInfo2";
            this.labelBillingNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // labelFaxNumber
            // 
            this.labelFaxNumber.BorderWidth = 0F;
            this.labelFaxNumber.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 20F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelFaxNumber.ForeColor = System.Drawing.Color.Black;
            this.labelFaxNumber.LocationFloat = new DevExpress.Utils.PointFloat(538.2501F, 41.39585F);
            this.labelFaxNumber.Name = "xrLabel21";
            this.labelFaxNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFaxNumber.SizeF = new System.Drawing.SizeF(257.7499F, 39F);
            this.labelFaxNumber.StylePriority.UseBorderWidth = false;
            this.labelFaxNumber.StylePriority.UseFont = false;
            this.labelFaxNumber.StylePriority.UseForeColor = false;
            this.labelFaxNumber.StylePriority.UseTextAlignment = false;
            this.labelFaxNumber.Text = "confidential";
            this.labelFaxNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelFaxDate
            // 
            this.labelFaxDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DisclaimerLine1]\r\n[DisclaimerLine2]\r\n[DisclaimerLine3]\r\n[DisclaimerLine4]")});
            this.labelFaxDate.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelFaxDate.ForeColor = System.Drawing.Color.Black;
            this.labelFaxDate.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80.4375F);
            this.labelFaxDate.Name = "xrLabel9";
            this.labelFaxDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFaxDate.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.labelFaxDate.StylePriority.UseFont = false;
            this.labelFaxDate.StylePriority.UseForeColor = false;
            this.labelFaxDate.StylePriority.UseTextAlignment = false;
            this.labelFaxDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelFaxTitle
            // 
            this.labelFaxTitle.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelFaxTitle.ForeColor = System.Drawing.Color.Black;
            this.labelFaxTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95.64581F);
            this.labelFaxTitle.Name = "xrLabel1";
            this.labelFaxTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFaxTitle.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.labelFaxTitle.StylePriority.UseFont = false;
            this.labelFaxTitle.StylePriority.UseForeColor = false;
            this.labelFaxTitle.StylePriority.UseTextAlignment = false;
            this.labelFaxTitle.Text = "- الااسم ثلاثي                       - تاريخ الميلاد                       - الج" +
    "نس";
            this.labelFaxTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelBillingTwo,
            this.pageInfoNumber,
            this.pageInfoDate});
            this.bottomMarginBand.HeightF = 73.70834F;
            this.bottomMarginBand.Name = "BottomMargin";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelBillingTwo
            // 
            this.labelBillingTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FacilityLine3]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FacilityLine3]")});
            this.labelBillingTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.labelBillingTwo.ForeColor = System.Drawing.Color.Navy;
            this.labelBillingTwo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labelBillingTwo.Name = "facility_footer_line1";
            this.labelBillingTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelBillingTwo.SizeF = new System.Drawing.SizeF(275.9478F, 18F);
            this.labelBillingTwo.StylePriority.UseFont = false;
            this.labelBillingTwo.StylePriority.UseForeColor = false;
            this.labelBillingTwo.StylePriority.UseTextAlignment = false;
            this.labelBillingTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pageInfoNumber
            // 
            this.pageInfoNumber.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.pageInfoNumber.LocationFloat = new DevExpress.Utils.PointFloat(283.2813F, 0F);
            this.pageInfoNumber.Name = "xrPageInfo1";
            this.pageInfoNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoNumber.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfoNumber.SizeF = new System.Drawing.SizeF(226.052F, 18F);
            this.pageInfoNumber.StylePriority.UseFont = false;
            this.pageInfoNumber.StylePriority.UseTextAlignment = false;
            this.pageInfoNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoNumber.TextFormatString = "{0:dd-MMM-yyyy hh:mm tt}";
            // 
            // pageInfoDate
            // 
            this.pageInfoDate.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.pageInfoDate.LocationFloat = new DevExpress.Utils.PointFloat(518.9633F, 0F);
            this.pageInfoDate.Name = "xrPageInfo3";
            this.pageInfoDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDate.RunningBand = this.groupHeaderPatient;
            this.pageInfoDate.SizeF = new System.Drawing.SizeF(276.87F, 18F);
            this.pageInfoDate.StylePriority.UseFont = false;
            this.pageInfoDate.StylePriority.UseTextAlignment = false;
            this.pageInfoDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.pageInfoDate.TextFormatString = "Page {0} of {1}";
            // 
            // groupHeaderPatient
            // 
            this.groupHeaderPatient.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelBillingThree,
            this.labelSubreportTitle,
            this.labelSubreportOne,
            this.labelSubreportTwo,
            this.labelPatientName,
            this.labelPatientId,
            this.labelPatientBirthDate,
            this.labelPatientSex,
            this.labelSubreportThree});
            this.groupHeaderPatient.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("SampleID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("ID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderPatient.HeightF = 73.95834F;
            this.groupHeaderPatient.Level = 1;
            this.groupHeaderPatient.Name = "GroupHeaderAccBarcode";
            this.groupHeaderPatient.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.groupHeaderPatient.RepeatEveryPage = true;
            this.groupHeaderPatient.StylePriority.UseTextAlignment = false;
            this.groupHeaderPatient.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // labelBillingThree
            // 
            this.labelBillingThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FacilityLine1]")});
            this.labelBillingThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelBillingThree.LocationFloat = new DevExpress.Utils.PointFloat(518.9634F, 49.00001F);
            this.labelBillingThree.Name = "FacilityLineAfterLabSettings";
            this.labelBillingThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelBillingThree.SizeF = new System.Drawing.SizeF(277.0367F, 23F);
            this.labelBillingThree.StylePriority.UseFont = false;
            this.labelBillingThree.StylePriority.UseTextAlignment = false;
            this.labelBillingThree.Text = "FacilityLineAfterLabSettings";
            this.labelBillingThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // labelSubreportTitle
            // 
            this.labelSubreportTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FacilityLine2]")});
            this.labelSubreportTitle.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelSubreportTitle.LocationFloat = new DevExpress.Utils.PointFloat(695.8333F, 22.99999F);
            this.labelSubreportTitle.Name = "FacilityAfterLabSettings";
            this.labelSubreportTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubreportTitle.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.labelSubreportTitle.StylePriority.UseFont = false;
            this.labelSubreportTitle.StylePriority.UseTextAlignment = false;
            this.labelSubreportTitle.Text = "FacilityNameLine2";
            this.labelSubreportTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelSubreportOne
            // 
            this.labelSubreportOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelSubreportOne.LocationFloat = new DevExpress.Utils.PointFloat(595.8333F, 22.99999F);
            this.labelSubreportOne.Name = "Letterhead_Foo2";
            this.labelSubreportOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubreportOne.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.labelSubreportOne.StylePriority.UseFont = false;
            this.labelSubreportOne.StylePriority.UseTextAlignment = false;
            this.labelSubreportOne.Text = "Letterhead_FooterLine4";
            this.labelSubreportOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelSubreportTwo
            // 
            this.labelSubreportTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FacilityLine4]")});
            this.labelSubreportTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelSubreportTwo.LocationFloat = new DevExpress.Utils.PointFloat(695.8333F, 0F);
            this.labelSubreportTwo.Name = "Letterhead_FooterLine3";
            this.labelSubreportTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubreportTwo.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.labelSubreportTwo.StylePriority.UseFont = false;
            this.labelSubreportTwo.StylePriority.UseTextAlignment = false;
            this.labelSubreportTwo.Text = "FacilityNameLine2";
            this.labelSubreportTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelPatientName
            // 
            this.labelPatientName.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelPatientName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 54F);
            this.labelPatientName.Name = "ref_no";
            this.labelPatientName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPatientName.SizeF = new System.Drawing.SizeF(336.7499F, 18F);
            this.labelPatientName.StylePriority.UseFont = false;
            this.labelPatientName.StylePriority.UseTextAlignment = false;
            this.labelPatientName.Text = "Ref.no";
            this.labelPatientName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelPatientId
            // 
            this.labelPatientId.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PurchaseOrderNumber]")});
            this.labelPatientId.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelPatientId.LocationFloat = new DevExpress.Utils.PointFloat(0F, 36F);
            this.labelPatientId.Name = "po_no";
            this.labelPatientId.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPatientId.SizeF = new System.Drawing.SizeF(457.5833F, 18F);
            this.labelPatientId.StylePriority.UseFont = false;
            this.labelPatientId.StylePriority.UseTextAlignment = false;
            this.labelPatientId.Text = "DateOfBirth";
            this.labelPatientId.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelPatientBirthDate
            // 
            this.labelPatientBirthDate.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelPatientBirthDate.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labelPatientBirthDate.Name = "Age";
            this.labelPatientBirthDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPatientBirthDate.SizeF = new System.Drawing.SizeF(336.7499F, 18F);
            this.labelPatientBirthDate.StylePriority.UseFont = false;
            this.labelPatientBirthDate.StylePriority.UseTextAlignment = false;
            this.labelPatientBirthDate.Text = "Department:";
            this.labelPatientBirthDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelPatientSex
            // 
            this.labelPatientSex.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PatientSex]")});
            this.labelPatientSex.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelPatientSex.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18F);
            this.labelPatientSex.Name = "DateOfBirth";
            this.labelPatientSex.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPatientSex.SizeF = new System.Drawing.SizeF(336.7499F, 18F);
            this.labelPatientSex.StylePriority.UseFont = false;
            this.labelPatientSex.StylePriority.UseTextAlignment = false;
            this.labelPatientSex.Text = "DateOfBirth";
            this.labelPatientSex.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelSubreportThree
            // 
            this.labelSubreportThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelSubreportThree.LocationFloat = new DevExpress.Utils.PointFloat(595.8333F, 0F);
            this.labelSubreportThree.Name = "FacilityNameLine2";
            this.labelSubreportThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubreportThree.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.labelSubreportThree.StylePriority.UseFont = false;
            this.labelSubreportThree.StylePriority.UseTextAlignment = false;
            this.labelSubreportThree.Text = "220";
            this.labelSubreportThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // parameterFacility
            // 
            this.parameterFacility.Description = "Parameter1";
            this.parameterFacility.Name = "Parameter1";
            // 
            // groupHeaderTests
            // 
            this.groupHeaderTests.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableSummary});
            this.groupHeaderTests.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("ID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderTests.HeightF = 272.7082F;
            this.groupHeaderTests.Name = "GroupHeaderAccBarcode1";
            this.groupHeaderTests.RepeatEveryPage = true;
            // 
            // tableSummary
            // 
            this.tableSummary.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableSummary.Name = "LabelsTable";
            this.tableSummary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowSummary,
            this.rowBillingFooter});
            this.tableSummary.SizeF = new System.Drawing.SizeF(795.8333F, 267.4998F);
            // 
            // rowSummary
            // 
            this.rowSummary.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSummary,
            this.cellContactThree,
            this.cellContactFour});
            this.rowSummary.Name = "TestResultTableRow";
            this.rowSummary.Weight = 0.6031837885559059D;
            // 
            // cellSummary
            // 
            this.cellSummary.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableTests});
            this.cellSummary.Name = "TestResultTableCell";
            this.cellSummary.Weight = 1.9092838297628614D;
            // 
            // tableTests
            // 
            this.tableTests.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableTests.Name = "PanelCol";
            this.tableTests.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.tableTests.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowSummaryTotal,
            this.rowTestsHeader,
            this.rowTestsData,
            this.rowTestsFooter,
            this.rowNotes,
            this.rowSignature,
            this.rowContact,
            this.rowBilling});
            this.tableTests.SizeF = new System.Drawing.SizeF(561.2499F, 200F);
            this.tableTests.StylePriority.UsePadding = false;
            this.tableTests.StylePriority.UseTextAlignment = false;
            this.tableTests.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // rowSummaryTotal
            // 
            this.rowSummaryTotal.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSummaryTotal});
            this.rowSummaryTotal.Name = "TableRowPanelRow";
            this.rowSummaryTotal.Weight = 1D;
            // 
            // cellSummaryTotal
            // 
            this.cellSummaryTotal.BackColor = System.Drawing.Color.Transparent;
            this.cellSummaryTotal.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSummaryTotal.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSummaryTotal.Name = "TablePanelCell";
            this.cellSummaryTotal.StylePriority.UseBackColor = false;
            this.cellSummaryTotal.StylePriority.UseBorders = false;
            this.cellSummaryTotal.StylePriority.UseFont = false;
            this.cellSummaryTotal.StylePriority.UseTextAlignment = false;
            this.cellSummaryTotal.Text = "Results Report";
            this.cellSummaryTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellSummaryTotal.Weight = 5D;
            // 
            // rowTestsHeader
            // 
            this.rowTestsHeader.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTestsHeader,
            this.cellSummaryCount,
            this.cellSummaryAmount});
            this.rowTestsHeader.Name = "PanelRow";
            this.rowTestsHeader.Weight = 1D;
            // 
            // cellTestsHeader
            // 
            this.cellTestsHeader.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PanelName]")});
            this.cellTestsHeader.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTestsHeader.Name = "testnameCell";
            this.cellTestsHeader.StylePriority.UseFont = false;
            this.cellTestsHeader.Text = "testnameCell";
            this.cellTestsHeader.Weight = 3D;
            // 
            // cellSummaryCount
            // 
            this.cellSummaryCount.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSummaryCount.Name = "resultCell";
            this.cellSummaryCount.StylePriority.UseFont = false;
            this.cellSummaryCount.Text = "Result";
            this.cellSummaryCount.Weight = 0.5751339882526639D;
            // 
            // cellSummaryAmount
            // 
            this.cellSummaryAmount.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cellSummaryAmount.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSummaryAmount.Name = "flagCell";
            this.cellSummaryAmount.StylePriority.UseFont = false;
            this.cellSummaryAmount.Weight = 1.424866011747336D;
            // 
            // rowTestsData
            // 
            this.rowTestsData.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTestName,
            this.cellSummaryNote,
            this.cellTestResult,
            this.cellTestFlag});
            this.rowTestsData.Name = "SingleResultRow";
            this.rowTestsData.Weight = 1D;
            // 
            // cellTestName
            // 
            this.cellTestName.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTestName.Name = "Test";
            this.cellTestName.StylePriority.UseFont = false;
            this.cellTestName.Text = "TestName";
            this.cellTestName.Weight = 1D;
            // 
            // cellSummaryNote
            // 
            this.cellSummaryNote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Result]")});
            this.cellSummaryNote.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellSummaryNote.Name = "TestResult";
            this.cellSummaryNote.StylePriority.UseFont = false;
            this.cellSummaryNote.Text = "TestResult";
            this.cellSummaryNote.Weight = 2D;
            // 
            // cellTestResult
            // 
            this.cellTestResult.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTestResult.Name = "Flag";
            this.cellTestResult.StylePriority.UseFont = false;
            this.cellTestResult.Text = " ";
            this.cellTestResult.Weight = 0.4730554466860921D;
            // 
            // cellTestFlag
            // 
            this.cellTestFlag.Name = "referenceRangeCell";
            this.cellTestFlag.Weight = 1.5269445533139079D;
            // 
            // rowTestsFooter
            // 
            this.rowTestsFooter.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTestsFooterOne,
            this.cellSummaryStatus,
            this.cellTestsFooterTwo,
            this.cellTestsFooterThree});
            this.rowTestsFooter.Name = "XRTableRow12";
            this.rowTestsFooter.Weight = 1D;
            // 
            // cellTestsFooterOne
            // 
            this.cellTestsFooterOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTestsFooterOne.Name = "XRTableCell12";
            this.cellTestsFooterOne.StylePriority.UseFont = false;
            this.cellTestsFooterOne.Text = "Ready By";
            this.cellTestsFooterOne.Weight = 1D;
            // 
            // cellSummaryStatus
            // 
            this.cellSummaryStatus.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ReadyDateTime]")});
            this.cellSummaryStatus.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellSummaryStatus.Name = "XRTableCell13";
            this.cellSummaryStatus.StylePriority.UseFont = false;
            this.cellSummaryStatus.Text = "XRTableCell13";
            this.cellSummaryStatus.Weight = 1.4583332824707032D;
            // 
            // cellTestsFooterTwo
            // 
            this.cellTestsFooterTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTestsFooterTwo.Name = "XRTableCell14";
            this.cellTestsFooterTwo.StylePriority.UseFont = false;
            this.cellTestsFooterTwo.Text = "Requested By";
            this.cellTestsFooterTwo.Weight = 0.5416667175292968D;
            // 
            // cellTestsFooterThree
            // 
            this.cellTestsFooterThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[RequestedByName]")});
            this.cellTestsFooterThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellTestsFooterThree.Name = "XRTableCell15";
            this.cellTestsFooterThree.StylePriority.UseFont = false;
            this.cellTestsFooterThree.Text = "XRTableCell15";
            this.cellTestsFooterThree.Weight = 2D;
            // 
            // rowNotes
            // 
            this.rowNotes.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellNotesOne,
            this.cellNotesTwo,
            this.cellNotesThree,
            this.cellNotesFour});
            this.rowNotes.Name = "XRTableRow13";
            this.rowNotes.Weight = 1D;
            // 
            // cellNotesOne
            // 
            this.cellNotesOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellNotesOne.Name = "XRTableCell16";
            this.cellNotesOne.StylePriority.UseFont = false;
            this.cellNotesOne.Text = "Requested To";
            this.cellNotesOne.Weight = 1D;
            // 
            // cellNotesTwo
            // 
            this.cellNotesTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LabRequestDestinationName]")});
            this.cellNotesTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellNotesTwo.Name = "XRTableCell17";
            this.cellNotesTwo.StylePriority.UseFont = false;
            this.cellNotesTwo.Text = "XRTableCell17";
            this.cellNotesTwo.Weight = 1.4583332824707032D;
            // 
            // cellNotesThree
            // 
            this.cellNotesThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellNotesThree.Name = "XRTableCell18";
            this.cellNotesThree.StylePriority.UseFont = false;
            this.cellNotesThree.Text = "PO.Ref.No";
            this.cellNotesThree.Weight = 0.5416667175292968D;
            // 
            // cellNotesFour
            // 
            this.cellNotesFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PurchaseOrderNumber]")});
            this.cellNotesFour.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellNotesFour.Name = "XRTableCell19";
            this.cellNotesFour.StylePriority.UseFont = false;
            this.cellNotesFour.Text = "XRTableCell19";
            this.cellNotesFour.Weight = 2D;
            // 
            // rowSignature
            // 
            this.rowSignature.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSignatureName,
            this.cellSignatureDate});
            this.rowSignature.Name = "XRTableRow14";
            this.rowSignature.Weight = 1D;
            // 
            // cellSignatureName
            // 
            this.cellSignatureName.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSignatureName.Name = "XRTableCell20";
            this.cellSignatureName.StylePriority.UseFont = false;
            this.cellSignatureName.Text = "Edited By";
            this.cellSignatureName.Weight = 1D;
            // 
            // cellSignatureDate
            // 
            this.cellSignatureDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", " ???")});
            this.cellSignatureDate.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellSignatureDate.Name = "XRTableCell21";
            this.cellSignatureDate.StylePriority.UseFont = false;
            this.cellSignatureDate.Text = "XRTableCell21";
            this.cellSignatureDate.Weight = 4D;
            // 
            // rowContact
            // 
            this.rowContact.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellContactOne,
            this.cellContactTwo});
            this.rowContact.Name = "XRTableRow15";
            this.rowContact.Weight = 1D;
            // 
            // cellContactOne
            // 
            this.cellContactOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellContactOne.Name = "XRTableCell22";
            this.cellContactOne.StylePriority.UseFont = false;
            this.cellContactOne.Text = "Validated By";
            this.cellContactOne.Weight = 1D;
            // 
            // cellContactTwo
            // 
            this.cellContactTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ValidatedByName]")});
            this.cellContactTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellContactTwo.Name = "XRTableCell23";
            this.cellContactTwo.StylePriority.UseFont = false;
            this.cellContactTwo.Text = "XRTableCell23";
            this.cellContactTwo.Weight = 4D;
            // 
            // rowBilling
            // 
            this.rowBilling.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellBillingOne,
            this.cellBillingTwo});
            this.rowBilling.Name = "rowBilling";
            this.rowBilling.Weight = 1D;
            // 
            // cellBillingOne
            // 
            this.cellBillingOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellBillingOne.Name = "cellBillingOne";
            this.cellBillingOne.StylePriority.UseFont = false;
            this.cellBillingOne.Text = "";
            this.cellBillingOne.Weight = 1D;
            // 
            // cellBillingTwo
            // 
            this.cellBillingTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellBillingTwo.Name = "cellBillingTwo";
            this.cellBillingTwo.StylePriority.UseFont = false;
            this.cellBillingTwo.Text = "";
            this.cellBillingTwo.Weight = 4D;
            // 
            // cellContactThree
            // 
            this.cellContactThree.Name = "FacilityLogo";
            this.cellContactThree.Weight = 0.07299811340068452D;
            // 
            // cellContactFour
            // 
            this.cellContactFour.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableFooter,
            this.barcodeSpecimen,
            this.labelBillingOne});
            this.cellContactFour.Name = "XRTableCell1";
            this.cellContactFour.Weight = 0.7250176254043383D;
            // 
            // tableFooter
            // 
            this.tableFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableFooter.Name = "accBarcodeTable";
            this.tableFooter.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowFooter});
            this.tableFooter.SizeF = new System.Drawing.SizeF(213.125F, 25F);
            // 
            // rowFooter
            // 
            this.rowFooter.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellFooter});
            this.rowFooter.Name = "accBarcodeRow";
            this.rowFooter.Weight = 1D;
            // 
            // cellFooter
            // 
            this.cellFooter.BackColor = System.Drawing.Color.Transparent;
            this.cellFooter.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellFooter.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AccessionNumber]")});
            this.cellFooter.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 11F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.cellFooter.Name = "accBarcodeRowCell";
            this.cellFooter.StylePriority.UseBackColor = false;
            this.cellFooter.StylePriority.UseBorders = false;
            this.cellFooter.StylePriority.UseFont = false;
            this.cellFooter.StylePriority.UseTextAlignment = false;
            this.cellFooter.Text = "accBarcodeRowCell";
            this.cellFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellFooter.Weight = 1D;
            // 
            // barcodeSpecimen
            // 
            this.barcodeSpecimen.AutoModule = true;
            this.barcodeSpecimen.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AccessionNumber]")});
            this.barcodeSpecimen.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barcodeSpecimen.LocationFloat = new DevExpress.Utils.PointFloat(13.12523F, 35.41667F);
            this.barcodeSpecimen.Name = "Barcode";
            this.barcodeSpecimen.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barcodeSpecimen.SizeF = new System.Drawing.SizeF(189.9998F, 77.08333F);
            this.barcodeSpecimen.StylePriority.UseFont = false;
            this.barcodeSpecimen.StylePriority.UseTextAlignment = false;
            this.barcodeSpecimen.Symbology = code128Generator1;
            this.barcodeSpecimen.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // labelBillingOne
            // 
            this.labelBillingOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.labelBillingOne.LocationFloat = new DevExpress.Utils.PointFloat(10.00016F, 125F);
            this.labelBillingOne.Name = "AccNum";
            this.labelBillingOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.labelBillingOne.SizeF = new System.Drawing.SizeF(183.2916F, 25F);
            this.labelBillingOne.StylePriority.UseFont = false;
            this.labelBillingOne.Text = "Acc Num";
            // 
            // rowBillingFooter
            // 
            this.rowBillingFooter.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellBillingFooter});
            this.rowBillingFooter.Name = "XRTableRow1";
            this.rowBillingFooter.Weight = 0.11260899090483066D;
            // 
            // cellBillingFooter
            // 
            this.cellBillingFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableBillingFooter});
            this.cellBillingFooter.Name = "XRTableCell6";
            this.cellBillingFooter.Weight = 2.7072995685678842D;
            // 
            // tableBillingFooter
            // 
            this.tableBillingFooter.LocationFloat = new DevExpress.Utils.PointFloat(2.083333F, 0F);
            this.tableBillingFooter.Name = "XRTable2";
            this.tableBillingFooter.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowBillingFooterTwo});
            this.tableBillingFooter.SizeF = new System.Drawing.SizeF(793.75F, 41.45823F);
            // 
            // rowBillingFooterTwo
            // 
            this.rowBillingFooterTwo.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellBillingFooterOne,
            this.cellBillingFooterTwo,
            this.cellBillingFooterThree});
            this.rowBillingFooterTwo.Name = "XRTableRow2";
            this.rowBillingFooterTwo.Weight = 1.6583283740958448D;
            // 
            // cellBillingFooterOne
            // 
            this.cellBillingFooterOne.BackColor = System.Drawing.Color.Transparent;
            this.cellBillingFooterOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellBillingFooterOne.Multiline = true;
            this.cellBillingFooterOne.Name = "XRTableCell7";
            this.cellBillingFooterOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellBillingFooterOne.StylePriority.UseBackColor = false;
            this.cellBillingFooterOne.StylePriority.UseFont = false;
            this.cellBillingFooterOne.StylePriority.UsePadding = false;
            this.cellBillingFooterOne.StylePriority.UseTextAlignment = false;
            this.cellBillingFooterOne.Text = "Ordered in";
            this.cellBillingFooterOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellBillingFooterOne.Weight = 1.0400045254968266D;
            // 
            // cellBillingFooterTwo
            // 
            this.cellBillingFooterTwo.BackColor = System.Drawing.Color.Transparent;
            this.cellBillingFooterTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellBillingFooterTwo.Multiline = true;
            this.cellBillingFooterTwo.Name = "AdvisorName";
            this.cellBillingFooterTwo.StylePriority.UseBackColor = false;
            this.cellBillingFooterTwo.StylePriority.UseFont = false;
            this.cellBillingFooterTwo.StylePriority.UseTextAlignment = false;
            this.cellBillingFooterTwo.Text = "Company";
            this.cellBillingFooterTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellBillingFooterTwo.Weight = 0.8795935863082481D;
            // 
            // cellBillingFooterThree
            // 
            this.cellBillingFooterThree.BackColor = System.Drawing.Color.Transparent;
            this.cellBillingFooterThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellBillingFooterThree.Multiline = true;
            this.cellBillingFooterThree.Name = "CommentCell";
            this.cellBillingFooterThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellBillingFooterThree.StylePriority.UseBackColor = false;
            this.cellBillingFooterThree.StylePriority.UseFont = false;
            this.cellBillingFooterThree.StylePriority.UsePadding = false;
            this.cellBillingFooterThree.StylePriority.UseTextAlignment = false;
            this.cellBillingFooterThree.Text = "Result On";
            this.cellBillingFooterThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellBillingFooterThree.Weight = 1.0804018881949249D;
            // 
            // detailReportSummary
            // 
            this.detailReportSummary.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailSummary,
            this.groupHeaderSection,
            this.detailReportBilling});
            this.detailReportSummary.DataMember = "TestResultsReport";
            this.detailReportSummary.DataSource = this.billingDataSource;
            this.detailReportSummary.Level = 0;
            this.detailReportSummary.Name = "DetailReport4";
            // 
            // detailSummary
            // 
            this.detailSummary.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableDetail});
            this.detailSummary.HeightF = 25F;
            this.detailSummary.Name = "Detail1";
            this.detailSummary.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBandBilling});
            // 
            // tableDetail
            // 
            this.tableDetail.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableDetail.Name = "LabelsTable4";
            this.tableDetail.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowDetail});
            this.tableDetail.SizeF = new System.Drawing.SizeF(795.9999F, 25F);
            // 
            // rowDetail
            // 
            this.rowDetail.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellDetailOne,
            this.cellDetailTwo,
            this.cellSubreportOne,
            this.cellDetailThree});
            this.rowDetail.Name = "LabelsTableRow5";
            this.rowDetail.Weight = 1D;
            // 
            // cellDetailOne
            // 
            this.cellDetailOne.BackColor = System.Drawing.Color.Transparent;
            this.cellDetailOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ForeignVoidReason]")});
            this.cellDetailOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F);
            this.cellDetailOne.Name = "comment_cell";
            this.cellDetailOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellDetailOne.StylePriority.UseBackColor = false;
            this.cellDetailOne.StylePriority.UseFont = false;
            this.cellDetailOne.StylePriority.UsePadding = false;
            this.cellDetailOne.StylePriority.UseTextAlignment = false;
            this.cellDetailOne.Text = "غير مطابقة للاجراءات";
            this.cellDetailOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellDetailOne.Weight = 1D;
            // 
            // cellDetailTwo
            // 
            this.cellDetailTwo.BackColor = System.Drawing.Color.Transparent;
            this.cellDetailTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cellDetailTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.cellDetailTwo.Name = "InterpretationNotesCell";
            this.cellDetailTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellDetailTwo.StylePriority.UseBackColor = false;
            this.cellDetailTwo.StylePriority.UseFont = false;
            this.cellDetailTwo.StylePriority.UsePadding = false;
            this.cellDetailTwo.StylePriority.UseTextAlignment = false;
            this.cellDetailTwo.Text = "";
            this.cellDetailTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellDetailTwo.Weight = 0.8586683200346704D;
            // 
            // cellSubreportOne
            // 
            this.cellSubreportOne.BackColor = System.Drawing.Color.Transparent;
            this.cellSubreportOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cellSubreportOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.cellSubreportOne.Name = "InterpNotesHeaderRichTextBoxCell";
            this.cellSubreportOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSubreportOne.StylePriority.UseBackColor = false;
            this.cellSubreportOne.StylePriority.UseFont = false;
            this.cellSubreportOne.StylePriority.UsePadding = false;
            this.cellSubreportOne.StylePriority.UseTextAlignment = false;
            this.cellSubreportOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSubreportOne.Weight = 0.6413316799653296D;
            // 
            // cellDetailThree
            // 
            this.cellDetailThree.BackColor = System.Drawing.Color.Transparent;
            this.cellDetailThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cellDetailThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.cellDetailThree.Name = "xrTableCell29";
            this.cellDetailThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellDetailThree.StylePriority.UseBackColor = false;
            this.cellDetailThree.StylePriority.UseFont = false;
            this.cellDetailThree.StylePriority.UsePadding = false;
            this.cellDetailThree.StylePriority.UseTextAlignment = false;
            this.cellDetailThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellDetailThree.Weight = 0.5D;
            // 
            // subBandBilling
            // 
            this.subBandBilling.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextDisclaimer});
            this.subBandBilling.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[HideInterpretationNotes] = False")});
            this.subBandBilling.HeightF = 23F;
            this.subBandBilling.Name = "SubBand1";
            // 
            // richTextDisclaimer
            // 
            this.richTextDisclaimer.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Rtf", "?InterpretationNotes")});
            this.richTextDisclaimer.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.richTextDisclaimer.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richTextDisclaimer.Name = "interpretation_richtextbox";
            this.richTextDisclaimer.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextDisclaimer.SerializableRtfString = resources.GetString("interpretation_richtextbox.SerializableRtfString");
            this.richTextDisclaimer.SizeF = new System.Drawing.SizeF(795.8333F, 23F);
            // 
            // groupHeaderSection
            // 
            this.groupHeaderSection.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableSection});
            this.groupHeaderSection.HeightF = 25F;
            this.groupHeaderSection.Name = "GroupHeaderForeignStatusComments";
            // 
            // tableSection
            // 
            this.tableSection.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableSection.Name = "LabelsTable2";
            this.tableSection.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowSection});
            this.tableSection.SizeF = new System.Drawing.SizeF(795.9999F, 25F);
            // 
            // rowSection
            // 
            this.rowSection.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSectionOne,
            this.cellSectionTwo,
            this.cellSubreportTwo,
            this.cellSectionThree});
            this.rowSection.Name = "XRTableRow3";
            this.rowSection.Weight = 1D;
            // 
            // cellSectionOne
            // 
            this.cellSectionOne.BackColor = System.Drawing.Color.Transparent;
            this.cellSectionOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSectionOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSectionOne.Name = "DescriptionCell";
            this.cellSectionOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSectionOne.StylePriority.UseBackColor = false;
            this.cellSectionOne.StylePriority.UseBorders = false;
            this.cellSectionOne.StylePriority.UseFont = false;
            this.cellSectionOne.StylePriority.UsePadding = false;
            this.cellSectionOne.StylePriority.UseTextAlignment = false;
            this.cellSectionOne.Text = "غير مطابقة للاجراءات";
            this.cellSectionOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSectionOne.Weight = 1D;
            // 
            // cellSectionTwo
            // 
            this.cellSectionTwo.BackColor = System.Drawing.Color.Transparent;
            this.cellSectionTwo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSectionTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSectionTwo.Name = "TextForeignStatusCell";
            this.cellSectionTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSectionTwo.StylePriority.UseBackColor = false;
            this.cellSectionTwo.StylePriority.UseBorders = false;
            this.cellSectionTwo.StylePriority.UseFont = false;
            this.cellSectionTwo.StylePriority.UsePadding = false;
            this.cellSectionTwo.StylePriority.UseTextAlignment = false;
            this.cellSectionTwo.Text = "الجهاز";
            this.cellSectionTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSectionTwo.Weight = 0.8586683200346704D;
            // 
            // cellSubreportTwo
            // 
            this.cellSubreportTwo.BackColor = System.Drawing.Color.Transparent;
            this.cellSubreportTwo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSubreportTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSubreportTwo.Name = "CommentHeaderLabelCell";
            this.cellSubreportTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSubreportTwo.StylePriority.UseBackColor = false;
            this.cellSubreportTwo.StylePriority.UseBorders = false;
            this.cellSubreportTwo.StylePriority.UseFont = false;
            this.cellSubreportTwo.StylePriority.UsePadding = false;
            this.cellSubreportTwo.StylePriority.UseTextAlignment = false;
            this.cellSubreportTwo.Text = "تدخل يدو";
            this.cellSubreportTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSubreportTwo.Weight = 0.6413316799653296D;
            // 
            // cellSectionThree
            // 
            this.cellSectionThree.BackColor = System.Drawing.Color.Transparent;
            this.cellSectionThree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSectionThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSectionThree.Multiline = true;
            this.cellSectionThree.Name = "commentBorderCell";
            this.cellSectionThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSectionThree.StylePriority.UseBackColor = false;
            this.cellSectionThree.StylePriority.UseBorders = false;
            this.cellSectionThree.StylePriority.UseFont = false;
            this.cellSectionThree.StylePriority.UsePadding = false;
            this.cellSectionThree.StylePriority.UseTextAlignment = false;
            this.cellSectionThree.Text = "ملاحظة";
            this.cellSectionThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSectionThree.Weight = 0.5D;
            // 
            // detailReportBilling
            // 
            this.detailReportBilling.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBilling});
            this.detailReportBilling.DataMember = "ForeignStatusComments";
            this.detailReportBilling.DataSource = this.billingDataSource;
            this.detailReportBilling.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "Instance.ForeignStatusComments")});
            this.detailReportBilling.Level = 0;
            this.detailReportBilling.Name = "DetailReport2";
            // 
            // detailBilling
            // 
            this.detailBilling.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelBillingHeader});
            this.detailBilling.HeightF = 13.62499F;
            this.detailBilling.Name = "Detail2";
            // 
            // labelBillingHeader
            // 
            this.labelBillingHeader.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7F);
            this.labelBillingHeader.LocationFloat = new DevExpress.Utils.PointFloat(12.24998F, 0F);
            this.labelBillingHeader.Name = "XRLabel3";
            this.labelBillingHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelBillingHeader.SizeF = new System.Drawing.SizeF(783.5833F, 13.00001F);
            this.labelBillingHeader.StylePriority.UseFont = false;
            this.labelBillingHeader.Text = "*تحاليل مرسلة لمحطات بيولوجيا غير تابعة للمؤسسة";
            // 
            // groupFooterSection
            // 
            this.groupFooterSection.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableSectionFooter});
            this.groupFooterSection.HeightF = 52.08333F;
            this.groupFooterSection.Name = "GroupFooterForeignStatusCommnets";
            // 
            // tableSectionFooter
            // 
            this.tableSectionFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableSectionFooter.Name = "LabelsTable3";
            this.tableSectionFooter.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowSectionFooter,
            this.rowTotal});
            this.tableSectionFooter.SizeF = new System.Drawing.SizeF(795.9999F, 50.00002F);
            // 
            // rowSectionFooter
            // 
            this.rowSectionFooter.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSectionFooterOne,
            this.cellSectionFooterTwo,
            this.cellSectionFooterThree});
            this.rowSectionFooter.Name = "LabelsTableRow3";
            this.rowSectionFooter.Weight = 1D;
            // 
            // cellSectionFooterOne
            // 
            this.cellSectionFooterOne.BackColor = System.Drawing.Color.Transparent;
            this.cellSectionFooterOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSectionFooterOne.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSectionFooterOne.Name = "footercomment_cell";
            this.cellSectionFooterOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSectionFooterOne.StylePriority.UseBackColor = false;
            this.cellSectionFooterOne.StylePriority.UseBorders = false;
            this.cellSectionFooterOne.StylePriority.UseFont = false;
            this.cellSectionFooterOne.StylePriority.UsePadding = false;
            this.cellSectionFooterOne.StylePriority.UseTextAlignment = false;
            this.cellSectionFooterOne.Text = "المعالجة";
            this.cellSectionFooterOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSectionFooterOne.Weight = 1.394682288193023D;
            // 
            // cellSectionFooterTwo
            // 
            this.cellSectionFooterTwo.BackColor = System.Drawing.Color.Transparent;
            this.cellSectionFooterTwo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSectionFooterTwo.Name = "XRTableCell26";
            this.cellSectionFooterTwo.StylePriority.UseBackColor = false;
            this.cellSectionFooterTwo.StylePriority.UseFont = false;
            this.cellSectionFooterTwo.StylePriority.UseTextAlignment = false;
            this.cellSectionFooterTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellSectionFooterTwo.Weight = 0.07460333659927712D;
            // 
            // cellSectionFooterThree
            // 
            this.cellSectionFooterThree.BackColor = System.Drawing.Color.Transparent;
            this.cellSectionFooterThree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellSectionFooterThree.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSectionFooterThree.Name = "XRTableCell27";
            this.cellSectionFooterThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.cellSectionFooterThree.StylePriority.UseBackColor = false;
            this.cellSectionFooterThree.StylePriority.UseBorders = false;
            this.cellSectionFooterThree.StylePriority.UseFont = false;
            this.cellSectionFooterThree.StylePriority.UsePadding = false;
            this.cellSectionFooterThree.StylePriority.UseTextAlignment = false;
            this.cellSectionFooterThree.Text = "abc";
            this.cellSectionFooterThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSectionFooterThree.Weight = 1.5307143752076997D;
            // 
            // rowTotal
            // 
            this.rowTotal.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTotal});
            this.rowTotal.Name = "LabelsTableRow4";
            this.rowTotal.Weight = 1D;
            // 
            // cellTotal
            // 
            this.cellTotal.BackColor = System.Drawing.Color.Transparent;
            this.cellTotal.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextNotes,
            this.richTextComments});
            this.cellTotal.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTotal.Name = "TableCell16";
            this.cellTotal.StylePriority.UseBackColor = false;
            this.cellTotal.StylePriority.UseFont = false;
            this.cellTotal.StylePriority.UseTextAlignment = false;
            this.cellTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotal.Weight = 3D;
            // 
            // richTextNotes
            // 
            this.richTextNotes.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Rtf", "")});
            this.richTextNotes.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextNotes.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 0F);
            this.richTextNotes.Name = "xrRichText2";
            this.richTextNotes.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.richTextNotes.SerializableRtfString = resources.GetString("xrRichText2.SerializableRtfString");
            this.richTextNotes.SizeF = new System.Drawing.SizeF(405.9829F, 22.99999F);
            // 
            // richTextComments
            // 
            this.richTextComments.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Rtf", "")});
            this.richTextComments.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextComments.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richTextComments.Name = "xrRichText3";
            this.richTextComments.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.richTextComments.SerializableRtfString = resources.GetString("xrRichText3.SerializableRtfString");
            this.richTextComments.SizeF = new System.Drawing.SizeF(370.0556F, 22.99999F);
            // 
            // parameterPatientId
            // 
            this.parameterPatientId.Description = "Parameter2";
            this.parameterPatientId.Name = "Parameter2";
            // 
            // parameterStartDate
            // 
            this.parameterStartDate.Description = "Parameter3";
            this.parameterStartDate.Name = "Parameter3";
            // 
            // parameterEndDate
            // 
            this.parameterEndDate.Description = "Parameter4";
            this.parameterEndDate.Name = "Parameter4";
            // 
            // parameterReportTitle
            // 
            this.parameterReportTitle.Description = "Parameter5";
            this.parameterReportTitle.Name = "Parameter5";
            this.parameterReportTitle.ValueInfo = "";
            this.parameterReportTitle.Visible = false;
            // 
            // billingSubreport
            // 
            this.billingSubreport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[!].ID")});
            this.billingSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 29.79164F);
            this.billingSubreport.Name = "xrSubreport1";
            this.billingSubreport.ParameterBindings.AddRange(new DevExpress.XtraReports.UI.ParameterBinding[] {
            new DevExpress.XtraReports.UI.ParameterBinding("InsuranceDetailsorderid", null, "ID"),
            new DevExpress.XtraReports.UI.ParameterBinding("InsuranceDetailssampleid", null, "SampleID")});
            this.billingSubreport.ReportSource = new SubInsurance();
            this.billingSubreport.SizeF = new System.Drawing.SizeF(796F, 38.89071F);
            // 
            // billingDataSource
            // 
            this.billingDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab.ReferenceLabViewModel);
            this.billingDataSource.Name = "objectDataSource1";
            // 
            // ReferenceLabFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderPatient,
            this.groupHeaderTests,
            this.detailReportSummary,
            this.groupFooterSection});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.billingDataSource});
            this.DataSource = this.billingDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(25F, 29F, 119F, 74F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameterPatientId,
            this.parameterStartDate,
            this.parameterEndDate,
            this.parameterFacility,
            this.parameterReportTitle});
            this.Version = "19.1";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.BindBillingSubreport);
            ((System.ComponentModel.ISupportInitialize)(this.tableSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableBillingFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextDisclaimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableSectionFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

		/// <summary>
		/// The band is 129.58 tall so that panelFooter fits: its top at 98.96 plus its height of
		/// 30.63 is 129.58. Moving the panel lower means growing the band.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailBand detailBand;
		private DevExpress.XtraReports.UI.XRPanel panelFooter;
		/// <summary>
		/// The ? prefix reads a report parameter, not a data field, so the text becomes 'ACC: '
		/// followed by the Accession parameter.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel labelPanelOne;
		private DevExpress.XtraReports.UI.XRLabel labelPanelTwo;
		private DevExpress.XtraReports.UI.XRLabel labelPanelThree;
		private DevExpress.XtraReports.UI.XRLabel labelPanelFour;
		private DevExpress.XtraReports.UI.XRLabel labelFooterOne;
		private DevExpress.XtraReports.UI.XRLabel labelFooterTwo;
		private DevExpress.XtraReports.UI.XRLabel labelFooterThree;
		private DevExpress.XtraReports.UI.XRLabel labelFooterFour;
		private DevExpress.XtraReports.UI.XRLabel labelFooterFive;
		/// <summary>
		/// This label is bound to the same PrintableMaterialBarcode field as labelBillingNote in
		/// the top margin.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel labelFooterSix;
		private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
		private DevExpress.XtraReports.UI.XRLabel labelBillingNote;
		private DevExpress.XtraReports.UI.XRLabel labelFaxNumber;
		/// <summary>
		/// The label joins the four DisclaimerLine fields with CRLF into one label of text.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel labelFaxDate;
		private DevExpress.XtraReports.UI.XRLabel labelFaxTitle;
		private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
		private DevExpress.XtraReports.UI.XRLabel labelBillingTwo;
		/// <summary>
		/// The label shows the print date and time, not a page number, formatted dd-MMM-yyyy hh:mm
		/// tt.
		/// </summary>
		private DevExpress.XtraReports.UI.XRPageInfo pageInfoNumber;
		/// <summary>
		/// RunningBand is groupHeaderPatient, so 'Page {0} of {1}' counts pages within each
		/// SampleID/ID group rather than across the whole document.
		/// </summary>
		private DevExpress.XtraReports.UI.XRPageInfo pageInfoDate;
		/// <summary>
		/// Level 1 places this header outside groupHeaderTests. It repeats on every page and forces
		/// a page break after itself.
		/// </summary>
		private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderPatient;
		private DevExpress.XtraReports.UI.XRLabel labelBillingThree;
		private DevExpress.XtraReports.UI.XRLabel labelSubreportTitle;
		private DevExpress.XtraReports.UI.XRLabel labelSubreportOne;
		private DevExpress.XtraReports.UI.XRLabel labelSubreportTwo;
		private DevExpress.XtraReports.UI.XRLabel labelPatientName;
		private DevExpress.XtraReports.UI.XRLabel labelPatientId;
		private DevExpress.XtraReports.UI.XRLabel labelPatientBirthDate;
		private DevExpress.XtraReports.UI.XRLabel labelPatientSex;
		private DevExpress.XtraReports.UI.XRLabel labelSubreportThree;
		private DevExpress.XtraReports.Parameters.Parameter parameterFacility;
		/// <summary>
		/// This header groups by ID only. At 272.7 tall it holds tableSummary, which is 267.5.
		/// </summary>
		private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderTests;
		private DevExpress.XtraReports.UI.XRTable tableSummary;
		private DevExpress.XtraReports.UI.XRTableRow rowSummary;
		private DevExpress.XtraReports.UI.XRTableCell cellSummary;
		/// <summary>
		/// The table nests inside cellSummary and has eight rows, all with weight 1. Its 200 height
		/// is therefore split evenly, giving each row 25.
		/// </summary>
		private DevExpress.XtraReports.UI.XRTable tableTests;
		private DevExpress.XtraReports.UI.XRTableRow rowSummaryTotal;
		private DevExpress.XtraReports.UI.XRTableCell cellSummaryTotal;
		private DevExpress.XtraReports.UI.XRTableRow rowTestsHeader;
		private DevExpress.XtraReports.UI.XRTableCell cellTestsHeader;
		private DevExpress.XtraReports.UI.XRTableCell cellSummaryCount;
		private DevExpress.XtraReports.UI.XRTableCell cellSummaryAmount;
		private DevExpress.XtraReports.UI.XRTableRow rowTestsData;
		private DevExpress.XtraReports.UI.XRTableCell cellTestName;
		private DevExpress.XtraReports.UI.XRTableCell cellSummaryNote;
		private DevExpress.XtraReports.UI.XRTableCell cellTestResult;
		private DevExpress.XtraReports.UI.XRTableCell cellTestFlag;
		private DevExpress.XtraReports.UI.XRTableRow rowTestsFooter;
		private DevExpress.XtraReports.UI.XRTableCell cellTestsFooterOne;
		private DevExpress.XtraReports.UI.XRTableCell cellSummaryStatus;
		private DevExpress.XtraReports.UI.XRTableCell cellTestsFooterTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellTestsFooterThree;
		private DevExpress.XtraReports.UI.XRTableRow rowNotes;
		private DevExpress.XtraReports.UI.XRTableCell cellNotesOne;
		private DevExpress.XtraReports.UI.XRTableCell cellNotesTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellNotesThree;
		private DevExpress.XtraReports.UI.XRTableCell cellNotesFour;
		private DevExpress.XtraReports.UI.XRTableRow rowSignature;
		private DevExpress.XtraReports.UI.XRTableCell cellSignatureName;
		private DevExpress.XtraReports.UI.XRTableCell cellSignatureDate;
		private DevExpress.XtraReports.UI.XRTableRow rowContact;
		private DevExpress.XtraReports.UI.XRTableCell cellContactOne;
		private DevExpress.XtraReports.UI.XRTableCell cellContactTwo;
		private DevExpress.XtraReports.UI.XRTableRow rowBilling;
		private DevExpress.XtraReports.UI.XRTableCell cellBillingOne;
		private DevExpress.XtraReports.UI.XRTableCell cellBillingTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellContactThree;
		private DevExpress.XtraReports.UI.XRTableCell cellContactFour;
		private DevExpress.XtraReports.UI.XRTable tableFooter;
		private DevExpress.XtraReports.UI.XRTableRow rowFooter;
		private DevExpress.XtraReports.UI.XRTableCell cellFooter;
		/// <summary>
		/// The barcode encodes AccessionNumber as Code128. AutoModule fits the bar width to the
		/// 190-wide control.
		/// </summary>
		private DevExpress.XtraReports.UI.XRBarCode barcodeSpecimen;
		private DevExpress.XtraReports.UI.XRLabel labelBillingOne;
		private DevExpress.XtraReports.UI.XRTableRow rowBillingFooter;
		private DevExpress.XtraReports.UI.XRTableCell cellBillingFooter;
		private DevExpress.XtraReports.UI.XRTable tableBillingFooter;
		private DevExpress.XtraReports.UI.XRTableRow rowBillingFooterTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellBillingFooterOne;
		private DevExpress.XtraReports.UI.XRTableCell cellBillingFooterTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellBillingFooterThree;
		/// <summary>
		/// The band repeats its detail and section header once for each record in the
		/// TestResultsReport member of billingDataSource.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailReportBand detailReportSummary;
		private DevExpress.XtraReports.UI.DetailBand detailSummary;
		private DevExpress.XtraReports.UI.XRTable tableDetail;
		private DevExpress.XtraReports.UI.XRTableRow rowDetail;
		private DevExpress.XtraReports.UI.XRTableCell cellDetailOne;
		private DevExpress.XtraReports.UI.XRTableCell cellDetailTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellSubreportOne;
		private DevExpress.XtraReports.UI.XRTableCell cellDetailThree;
		/// <summary>
		/// The sub-band prints only while HideInterpretationNotes is False. Its rich text takes RTF
		/// from the InterpretationNotes parameter.
		/// </summary>
		private DevExpress.XtraReports.UI.SubBand subBandBilling;
		private DevExpress.XtraReports.UI.XRRichText richTextDisclaimer;
		private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderSection;
		private DevExpress.XtraReports.UI.XRTable tableSection;
		private DevExpress.XtraReports.UI.XRTableRow rowSection;
		private DevExpress.XtraReports.UI.XRTableCell cellSectionOne;
		private DevExpress.XtraReports.UI.XRTableCell cellSectionTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellSubreportTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellSectionThree;
		/// <summary>
		/// The band runs once for each ForeignStatusComments record, printing the fixed note label
		/// in detailBilling.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailReportBand detailReportBilling;
		private DevExpress.XtraReports.UI.DetailBand detailBilling;
		private DevExpress.XtraReports.UI.XRLabel labelBillingHeader;
		/// <summary>
		/// The footer is added straight to the report's Bands, so it belongs to the main report's
		/// groups and not to detailReportSummary.
		/// </summary>
		private DevExpress.XtraReports.UI.GroupFooterBand groupFooterSection;
		private DevExpress.XtraReports.UI.XRTable tableSectionFooter;
		private DevExpress.XtraReports.UI.XRTableRow rowSectionFooter;
		private DevExpress.XtraReports.UI.XRTableCell cellSectionFooterOne;
		private DevExpress.XtraReports.UI.XRTableCell cellSectionFooterTwo;
		private DevExpress.XtraReports.UI.XRTableCell cellSectionFooterThree;
		private DevExpress.XtraReports.UI.XRTableRow rowTotal;
		private DevExpress.XtraReports.UI.XRTableCell cellTotal;
		private DevExpress.XtraReports.UI.XRRichText richTextNotes;
		private DevExpress.XtraReports.UI.XRRichText richTextComments;
		private DevExpress.XtraReports.Parameters.Parameter parameterPatientId;
		private DevExpress.XtraReports.Parameters.Parameter parameterStartDate;
		private DevExpress.XtraReports.Parameters.Parameter parameterEndDate;
		private DevExpress.XtraReports.Parameters.Parameter parameterReportTitle;
		/// <summary>
		/// The subreport gets the current row's ID and SampleID as its two parameters. Its
		/// visibility follows the [!].ID expression. The report's BeforePrint event runs
		/// BindBillingSubreport.
		/// </summary>
		private DevExpress.XtraReports.UI.XRSubreport billingSubreport;
		/// <summary>
		/// The report and both detail report bands all use this one data source, so they read the
		/// same view model instance. It is also kept in ComponentStorage.
		/// </summary>
		private DevExpress.DataAccess.ObjectBinding.ObjectDataSource billingDataSource;
	}
}
