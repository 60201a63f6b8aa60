namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    public partial class InvoicePatientDetailFax : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        private void InitializeReport()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatientDetailFax));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraReports.UI.XRSummary xrSummary = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            this.invoiceDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.subtitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.headerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.endDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.statusParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.startDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.patientGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.specimenLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.notesRichText = new DevExpress.XtraReports.UI.XRRichText();
            this.barcode = new DevExpress.XtraReports.UI.XRBarCode();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryTaxCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryDetailRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryDiscountCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryBalanceCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.paymentCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.patientNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.patientIdLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.patientDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.patientDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.invoiceTable = new DevExpress.XtraReports.UI.XRTable();
            this.invoiceHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.invoiceHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoicePaidCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceDueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceStatusCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.invoiceNoteCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.chargeGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.patientSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.chargeGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.totalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.chargeGroupLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.doctorGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.patientGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.balanceLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.patientFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.invoiceDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.paymentLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.diagnosisTable = new DevExpress.XtraReports.UI.XRTable();
            this.diagnosisHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.diagnosisCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.diagnosisNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.diagnosisDateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.diagnosisStatusCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.diagnosisNotesCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.diagnosisFlagCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.testDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.testDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.testTable = new DevExpress.XtraReports.UI.XRTable();
            this.testHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.testCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.testNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.testResultCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.testUnitCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.doctorSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.collectedDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.testGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.chargeTable = new DevExpress.XtraReports.UI.XRTable();
            this.doctorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.doctorNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.chargeHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.chargeCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.chargeDescriptionCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.chargeQuantityCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.chargeAmountCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.doctorGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.doctorLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportTitleParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.totalAmountField = new DevExpress.XtraReports.UI.CalculatedField();
            this.invoiceGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.secondaryGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.orderTable = new DevExpress.XtraReports.UI.XRTable();
            this.orderHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.orderCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderDetailRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.orderQuantityCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderPriceCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderFooterRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.orderTotalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderDiscountCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.resultRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.resultCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.resultValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.secondarySubBand = new DevExpress.XtraReports.UI.SubBand();
            this.patientIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.visitIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.notesRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosisTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chargeTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // invoiceDetailBand
            // 
            this.invoiceDetailBand.HeightF = 0F;
            this.invoiceDetailBand.Name = "invoiceDetailBand";
            this.invoiceDetailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.invoiceDetailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.HeightF = 25F;
            this.topMarginBand.Name = "topMarginBand";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("titleLabel.ExpressionBindings"))});
            this.titleLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseForeColor = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = "Patients";
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("subtitleLabel.ExpressionBindings")),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("titleLabel.ExpressionBindings"))});
            this.subtitleLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.subtitleLabel.ForeColor = System.Drawing.Color.Black;
            this.subtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 67.79166F);
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subtitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.subtitleLabel.StylePriority.UseFont = false;
            this.subtitleLabel.StylePriority.UseForeColor = false;
            this.subtitleLabel.StylePriority.UseTextAlignment = false;
            this.subtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // invoiceIdParameter
            // 
            this.invoiceIdParameter.Description = "cNoResults";
            this.invoiceIdParameter.Name = "cNoResults";
            // 
            // footerLabel
            // 
            this.footerLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 18F);
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.footerLabel.Name = "footerLabel";
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.Text = "(printed {DateTimeNow})";
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.pageCountInfo,
            this.headerLabel});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = "bottomMarginBand";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2081F, 0F);
            this.pageNumberInfo.Name = "pageNumberInfo";
            this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageNumberInfo.TextFormatString = "Page {0} of {1}";
            // 
            // pageCountInfo
            // 
            this.pageCountInfo.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageCountInfo.Name = "pageCountInfo";
            this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageCountInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageCountInfo.StylePriority.UseFont = false;
            this.pageCountInfo.StylePriority.UseTextAlignment = false;
            this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageCountInfo.TextFormatString = "Printed {0:dd-MMM-yyyy hh:mm tt}";
            // 
            // headerLabel
            // 
            this.headerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("headerLabel.ExpressionBindings")),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Tag", resources.GetString("headerLabel.ExpressionBindings"))});
            this.headerLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 7F);
            this.headerLabel.ForeColor = System.Drawing.Color.Black;
            this.headerLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.headerLabel.StylePriority.UseBackColor = false;
            this.headerLabel.StylePriority.UseFont = false;
            this.headerLabel.StylePriority.UseForeColor = false;
            this.headerLabel.StylePriority.UseTextAlignment = false;
            this.headerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // endDateParameter
            // 
            this.endDateParameter.Description = "cCurrencySymbol";
            this.endDateParameter.Name = "cCurrencySymbol";
            // 
            // statusParameter
            // 
            this.statusParameter.Description = "cPriceFormat";
            this.statusParameter.Name = "cPriceFormat";
            // 
            // startDateParameter
            // 
            this.startDateParameter.Description = "cQuantityFormat";
            this.startDateParameter.Name = "cQuantityFormat";
            // 
            // patientGroupHeader
            // 
            this.patientGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.specimenLabel,
            this.notesRichText,
            this.barcode,
            this.footerLabel,
            this.titleLabel,
            this.subtitleLabel,
            this.summaryTable});
            this.patientGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("rUrnName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.patientGroupHeader.HeightF = 145.8335F;
            this.patientGroupHeader.Level = 3;
            this.patientGroupHeader.Name = "patientGroupHeader";
            this.patientGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.patientGroupHeader.RepeatEveryPage = true;
            // 
            // specimenLabel
            // 
            this.specimenLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("specimenLabel.ExpressionBindings")),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("titleLabel.ExpressionBindings"))});
            this.specimenLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.specimenLabel.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 10.00001F);
            this.specimenLabel.Multiline = true;
            this.specimenLabel.Name = "specimenLabel";
            this.specimenLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.specimenLabel.SizeF = new System.Drawing.SizeF(347.3056F, 57.79165F);
            this.specimenLabel.StylePriority.UseFont = false;
            this.specimenLabel.StylePriority.UseTextAlignment = false;
            this.specimenLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // notesRichText
            // 
            this.notesRichText.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("notesRichText.ExpressionBindings"))});
            this.notesRichText.Font = new DevExpress.Drawing.DXFont("Calibri", 8F);
            this.notesRichText.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
            this.notesRichText.Name = "notesRichText";
            this.notesRichText.SerializableRtfString = resources.GetString("notesRichText.SerializableRtfString");
            this.notesRichText.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.notesRichText.StylePriority.UseBorderColor = false;
            this.notesRichText.StylePriority.UseFont = false;
            // 
            // barcode
            // 
            this.barcode.AutoModule = true;
            this.barcode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[u_Accno]")});
            this.barcode.Font = new DevExpress.Drawing.DXFont("Calibri", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barcode.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.barcode.Name = "barcode";
            this.barcode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barcode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barcode.StylePriority.UseFont = false;
            this.barcode.StylePriority.UseTextAlignment = false;
            this.barcode.Symbology = code128Generator;
            this.barcode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // summaryTable
            // 
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.summaryTable.Name = "summaryTable";
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryHeaderRow,
            this.summaryDetailRow,
            this.paymentRow});
            this.summaryTable.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // summaryHeaderRow
            // 
            this.summaryHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryLabelCell,
            this.summaryValueCell,
            this.summaryTaxCell});
            this.summaryHeaderRow.Name = "summaryHeaderRow";
            this.summaryHeaderRow.Weight = 0.5416666030883789D;
            // 
            // summaryLabelCell
            // 
            this.summaryLabelCell.Font = new DevExpress.Drawing.DXFont("Calibri", 6F);
            this.summaryLabelCell.Name = "summaryLabelCell";
            this.summaryLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryLabelCell.StylePriority.UseFont = false;
            this.summaryLabelCell.StylePriority.UsePadding = false;
            this.summaryLabelCell.StylePriority.UseTextAlignment = false;
            this.summaryLabelCell.Text = "Transaction";
            this.summaryLabelCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryLabelCell.Weight = 1D;
            // 
            // summaryValueCell
            // 
            this.summaryValueCell.Font = new DevExpress.Drawing.DXFont("Calibri", 6F);
            this.summaryValueCell.Name = "summaryValueCell";
            this.summaryValueCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryValueCell.StylePriority.UseFont = false;
            this.summaryValueCell.StylePriority.UsePadding = false;
            this.summaryValueCell.StylePriority.UseTextAlignment = false;
            this.summaryValueCell.Text = "Transaction Date";
            this.summaryValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.summaryValueCell.Weight = 1D;
            // 
            // summaryTaxCell
            // 
            this.summaryTaxCell.Font = new DevExpress.Drawing.DXFont("Calibri", 6F);
            this.summaryTaxCell.Name = "summaryTaxCell";
            this.summaryTaxCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryTaxCell.StylePriority.UseFont = false;
            this.summaryTaxCell.StylePriority.UsePadding = false;
            this.summaryTaxCell.StylePriority.UseTextAlignment = false;
            this.summaryTaxCell.Text = "Business Unit";
            this.summaryTaxCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryTaxCell.Weight = 1D;
            // 
            // summaryDetailRow
            // 
            this.summaryDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryDiscountCell,
            this.summaryTotalCell,
            this.summaryBalanceCell});
            this.summaryDetailRow.Name = "summaryDetailRow";
            this.summaryDetailRow.Weight = 0.6805554580688475D;
            // 
            // summaryDiscountCell
            // 
            this.summaryDiscountCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[u_TransactionNumber]")});
            this.summaryDiscountCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.summaryDiscountCell.Name = "summaryDiscountCell";
            this.summaryDiscountCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryDiscountCell.StylePriority.UseFont = false;
            this.summaryDiscountCell.StylePriority.UsePadding = false;
            this.summaryDiscountCell.StylePriority.UseTextAlignment = false;
            this.summaryDiscountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.summaryDiscountCell.Weight = 1D;
            // 
            // summaryTotalCell
            // 
            this.summaryTotalCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[u_TransactionDate]")});
            this.summaryTotalCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.summaryTotalCell.Name = "summaryTotalCell";
            this.summaryTotalCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryTotalCell.StylePriority.UseFont = false;
            this.summaryTotalCell.StylePriority.UsePadding = false;
            this.summaryTotalCell.StylePriority.UseTextAlignment = false;
            this.summaryTotalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.summaryTotalCell.Weight = 1D;
            // 
            // summaryBalanceCell
            // 
            this.summaryBalanceCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[u_Accno]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Tag", resources.GetString("summaryBalanceCell.ExpressionBindings1"))});
            this.summaryBalanceCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.summaryBalanceCell.Name = "summaryBalanceCell";
            this.summaryBalanceCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryBalanceCell.StylePriority.UseFont = false;
            this.summaryBalanceCell.StylePriority.UsePadding = false;
            this.summaryBalanceCell.StylePriority.UseTextAlignment = false;
            this.summaryBalanceCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.summaryBalanceCell.Weight = 1D;
            this.summaryBalanceCell.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.RecordStatusWatermark);
            // 
            // paymentRow
            // 
            this.paymentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.paymentCell});
            this.paymentRow.Name = "paymentRow";
            this.paymentRow.Weight = 0.4305562591552736D;
            // 
            // paymentCell
            // 
            this.paymentCell.Font = new DevExpress.Drawing.DXFont("Calibri", 5F);
            this.paymentCell.Name = "paymentCell";
            this.paymentCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.paymentCell.StylePriority.UseFont = false;
            this.paymentCell.StylePriority.UsePadding = false;
            this.paymentCell.StylePriority.UseTextAlignment = false;
            this.paymentCell.Text = "";
            this.paymentCell.Weight = 3D;
            // 
            // patientNameLabel
            // 
            this.patientNameLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("patientNameLabel.ExpressionBindings"))});
            this.patientNameLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.patientNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 15.67F);
            this.patientNameLabel.Name = "patientNameLabel";
            this.patientNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.patientNameLabel.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.patientNameLabel.StylePriority.UseFont = false;
            // 
            // patientIdLabel
            // 
            this.patientIdLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("patientIdLabel.ExpressionBindings"))});
            this.patientIdLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F);
            this.patientIdLabel.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
            this.patientIdLabel.Name = "patientIdLabel";
            this.patientIdLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.patientIdLabel.SizeF = new System.Drawing.SizeF(796.9998F, 15.69444F);
            this.patientIdLabel.StylePriority.UseFont = false;
            this.patientIdLabel.Text = "patientIdLabel";
            // 
            // patientDetailReport
            // 
            this.patientDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.patientDetailBand,
            this.chargeGroupHeader,
            this.chargeGroupFooter,
            this.doctorGroupHeader,
            this.patientGroupFooter});
            this.patientDetailReport.DataMember = "Patients";
            this.patientDetailReport.DataSource = this.invoiceDataSource;
            this.patientDetailReport.Level = 0;
            this.patientDetailReport.Name = "patientDetailReport";
            // 
            // patientDetailBand
            // 
            this.patientDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.invoiceTable});
            this.patientDetailBand.HeightF = 26.00002F;
            this.patientDetailBand.Name = "patientDetailBand";
            this.patientDetailBand.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementNestingDepth);
            // 
            // invoiceTable
            // 
            this.invoiceTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.invoiceTable.Name = "invoiceTable";
            this.invoiceTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.invoiceHeaderRow});
            this.invoiceTable.SizeF = new System.Drawing.SizeF(796.9997F, 26.00002F);
            // 
            // invoiceHeaderRow
            // 
            this.invoiceHeaderRow.BackColor = System.Drawing.Color.Transparent;
            this.invoiceHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.invoiceHeaderCell,
            this.invoiceTotalCell,
            this.invoicePaidCell,
            this.invoiceDueCell,
            this.invoiceStatusCell,
            this.invoiceNoteCell});
            this.invoiceHeaderRow.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.invoiceHeaderRow.Name = "invoiceHeaderRow";
            this.invoiceHeaderRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.invoiceHeaderRow.StylePriority.UseBackColor = false;
            this.invoiceHeaderRow.StylePriority.UseFont = false;
            this.invoiceHeaderRow.StylePriority.UsePadding = false;
            this.invoiceHeaderRow.StylePriority.UseTextAlignment = false;
            this.invoiceHeaderRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.invoiceHeaderRow.Weight = 1.0400009155273438D;
            // 
            // invoiceHeaderCell
            // 
            this.invoiceHeaderCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.invoiceNumberLabel,
            this.invoiceDateLabel});
            this.invoiceHeaderCell.Font = new DevExpress.Drawing.DXFont("Calibri", 8F);
            this.invoiceHeaderCell.Multiline = true;
            this.invoiceHeaderCell.Name = "invoiceHeaderCell";
            this.invoiceHeaderCell.StylePriority.UseFont = false;
            this.invoiceHeaderCell.Weight = 1D;
            // 
            // invoiceNumberLabel
            // 
            this.invoiceNumberLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoiceNumberLabel.ExpressionBindings"))});
            this.invoiceNumberLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.invoiceNumberLabel.Name = "invoiceNumberLabel";
            this.invoiceNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceNumberLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.invoiceNumberLabel.StylePriority.UseFont = false;
            this.invoiceNumberLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelNestedDetailPrinting);
            // 
            // invoiceDateLabel
            // 
            this.invoiceDateLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoiceDateLabel.ExpressionBindings"))});
            this.invoiceDateLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.invoiceDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.invoiceDateLabel.Name = "invoiceDateLabel";
            this.invoiceDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.invoiceDateLabel.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.invoiceDateLabel.StylePriority.UseFont = false;
            this.invoiceDateLabel.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelNestedDetailPrinting);
            // 
            // invoiceTotalCell
            // 
            this.invoiceTotalCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoiceTotalCell.ExpressionBindings"))});
            this.invoiceTotalCell.Name = "invoiceTotalCell";
            this.invoiceTotalCell.StylePriority.UseTextAlignment = false;
            this.invoiceTotalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.invoiceTotalCell.Weight = 0.7402228369731332D;
            // 
            // invoicePaidCell
            // 
            this.invoicePaidCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoicePaidCell.ExpressionBindings"))});
            this.invoicePaidCell.Name = "invoicePaidCell";
            this.invoicePaidCell.Weight = 1.8234014412878374D;
            // 
            // invoiceDueCell
            // 
            this.invoiceDueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoiceDueCell.ExpressionBindings"))});
            this.invoiceDueCell.Name = "invoiceDueCell";
            this.invoiceDueCell.StylePriority.UseTextAlignment = false;
            this.invoiceDueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.invoiceDueCell.Weight = 0.5715557303222443D;
            // 
            // invoiceStatusCell
            // 
            this.invoiceStatusCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoiceStatusCell.ExpressionBindings"))});
            this.invoiceStatusCell.Name = "invoiceStatusCell";
            this.invoiceStatusCell.StylePriority.UseTextAlignment = false;
            this.invoiceStatusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.invoiceStatusCell.TextFormatString = "{0:c2}";
            this.invoiceStatusCell.Weight = 0.7267501070604448D;
            // 
            // invoiceNoteCell
            // 
            this.invoiceNoteCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("invoiceNoteCell.ExpressionBindings"))});
            this.invoiceNoteCell.Name = "invoiceNoteCell";
            this.invoiceNoteCell.StylePriority.UseTextAlignment = false;
            this.invoiceNoteCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.invoiceNoteCell.TextFormatString = "{0:c2}";
            this.invoiceNoteCell.Weight = 0.8782927213294732D;
            // 
            // chargeGroupHeader
            // 
            this.chargeGroupHeader.Expanded = false;
            this.chargeGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.chargeGroupHeader.HeightF = 161.8055F;
            this.chargeGroupHeader.Level = 2;
            this.chargeGroupHeader.Name = "chargeGroupHeader";
            this.chargeGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.patientSubBand});
            // 
            // patientSubBand
            // 
            this.patientSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("patientSubBand.ExpressionBindings"))});
            this.patientSubBand.HeightF = 15.69444F;
            this.patientSubBand.Name = "patientSubBand";
            // 
            // chargeGroupFooter
            // 
            this.chargeGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.totalLabel,
            this.chargeGroupLabel});
            this.chargeGroupFooter.HeightF = 23.00001F;
            this.chargeGroupFooter.Name = "chargeGroupFooter";
            // 
            // totalLabel
            // 
            this.totalLabel.AutoWidth = true;
            this.totalLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.totalLabel.Name = "totalLabel";
            this.totalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.totalLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.totalLabel.StylePriority.UseFont = false;
            this.totalLabel.StylePriority.UseTextAlignment = false;
            this.totalLabel.Text = " 0 + []";
            this.totalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // chargeGroupLabel
            // 
            this.chargeGroupLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("chargeGroupLabel.ExpressionBindings"))});
            this.chargeGroupLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.chargeGroupLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.chargeGroupLabel.Name = "chargeGroupLabel";
            this.chargeGroupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chargeGroupLabel.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.chargeGroupLabel.StylePriority.UseFont = false;
            this.chargeGroupLabel.StylePriority.UseTextAlignment = false;
            xrSummary.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.chargeGroupLabel.Summary = xrSummary;
            this.chargeGroupLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.chargeGroupLabel.TextFormatString = "{0:c2}";
            // 
            // doctorGroupHeader
            // 
            this.doctorGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.doctorGroupHeader.HeightF = 0F;
            this.doctorGroupHeader.Name = "doctorGroupHeader";
            this.doctorGroupHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetNestingDepth);
            // 
            // patientGroupFooter
            // 
            this.patientGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.balanceLabel,
            this.patientFooterLabel});
            this.patientGroupFooter.HeightF = 23F;
            this.patientGroupFooter.Level = 1;
            this.patientGroupFooter.Name = "patientGroupFooter";
            // 
            // balanceLabel
            // 
            this.balanceLabel.AutoWidth = true;
            this.balanceLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.balanceLabel.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.balanceLabel.Name = "balanceLabel";
            this.balanceLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceLabel.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.balanceLabel.StylePriority.UseFont = false;
            this.balanceLabel.StylePriority.UseTextAlignment = false;
            this.balanceLabel.Text = "] ";
            this.balanceLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // patientFooterLabel
            // 
            this.patientFooterLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("chargeGroupLabel.ExpressionBindings"))});
            this.patientFooterLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.patientFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.patientFooterLabel.Name = "patientFooterLabel";
            this.patientFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.patientFooterLabel.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.patientFooterLabel.StylePriority.UseFont = false;
            this.patientFooterLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.patientFooterLabel.Summary = xrSummary1;
            this.patientFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.patientFooterLabel.TextFormatString = "{0:c2}";
            // 
            // invoiceDataSource
            // 
            this.invoiceDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.InvoicePatientDTO);
            this.invoiceDataSource.Name = "invoiceDataSource";
            // 
            // paymentLabel
            // 
            this.paymentLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("paymentLabel.ExpressionBindings"))});
            this.paymentLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.paymentLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 38.67F);
            this.paymentLabel.Multiline = true;
            this.paymentLabel.Name = "paymentLabel";
            this.paymentLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.paymentLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.paymentLabel.StylePriority.UseFont = false;
            // 
            // diagnosisTable
            // 
            this.diagnosisTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
            this.diagnosisTable.Name = "diagnosisTable";
            this.diagnosisTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.diagnosisHeaderRow});
            this.diagnosisTable.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
            // 
            // diagnosisHeaderRow
            // 
            this.diagnosisHeaderRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.diagnosisHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.diagnosisCodeCell,
            this.diagnosisNameCell,
            this.diagnosisDateCell,
            this.diagnosisStatusCell,
            this.diagnosisNotesCell,
            this.diagnosisFlagCell});
            this.diagnosisHeaderRow.Font = new DevExpress.Drawing.DXFont("Calibri", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.diagnosisHeaderRow.Name = "diagnosisHeaderRow";
            this.diagnosisHeaderRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.diagnosisHeaderRow.StylePriority.UseBackColor = false;
            this.diagnosisHeaderRow.StylePriority.UseFont = false;
            this.diagnosisHeaderRow.StylePriority.UsePadding = false;
            this.diagnosisHeaderRow.StylePriority.UseTextAlignment = false;
            this.diagnosisHeaderRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.diagnosisHeaderRow.Weight = 1.5351841735839842D;
            // 
            // diagnosisCodeCell
            // 
            this.diagnosisCodeCell.BackColor = System.Drawing.Color.Transparent;
            this.diagnosisCodeCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.diagnosisCodeCell.Multiline = true;
            this.diagnosisCodeCell.Name = "diagnosisCodeCell";
            this.diagnosisCodeCell.StylePriority.UseBackColor = false;
            this.diagnosisCodeCell.StylePriority.UseBorders = false;
            this.diagnosisCodeCell.Text = "Transaction";
            this.diagnosisCodeCell.Weight = 1D;
            // 
            // diagnosisNameCell
            // 
            this.diagnosisNameCell.BackColor = System.Drawing.Color.Transparent;
            this.diagnosisNameCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.diagnosisNameCell.Name = "diagnosisNameCell";
            this.diagnosisNameCell.StylePriority.UseBackColor = false;
            this.diagnosisNameCell.StylePriority.UseBorders = false;
            this.diagnosisNameCell.StylePriority.UseTextAlignment = false;
            this.diagnosisNameCell.Text = "Transaction Date";
            this.diagnosisNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.diagnosisNameCell.Weight = 0.7402228369731332D;
            // 
            // diagnosisDateCell
            // 
            this.diagnosisDateCell.BackColor = System.Drawing.Color.Transparent;
            this.diagnosisDateCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.diagnosisDateCell.Name = "diagnosisDateCell";
            this.diagnosisDateCell.StylePriority.UseBackColor = false;
            this.diagnosisDateCell.StylePriority.UseBorders = false;
            this.diagnosisDateCell.Text = "Business Unit";
            this.diagnosisDateCell.Weight = 1.8234014412878374D;
            // 
            // diagnosisStatusCell
            // 
            this.diagnosisStatusCell.BackColor = System.Drawing.Color.Transparent;
            this.diagnosisStatusCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.diagnosisStatusCell.Name = "diagnosisStatusCell";
            this.diagnosisStatusCell.StylePriority.UseBackColor = false;
            this.diagnosisStatusCell.StylePriority.UseBorders = false;
            this.diagnosisStatusCell.StylePriority.UseTextAlignment = false;
            this.diagnosisStatusCell.Text = "Clinical Notes";
            this.diagnosisStatusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.diagnosisStatusCell.Weight = 0.5715557303222443D;
            // 
            // diagnosisNotesCell
            // 
            this.diagnosisNotesCell.BackColor = System.Drawing.Color.Transparent;
            this.diagnosisNotesCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.diagnosisNotesCell.Name = "diagnosisNotesCell";
            this.diagnosisNotesCell.StylePriority.UseBackColor = false;
            this.diagnosisNotesCell.StylePriority.UseBorders = false;
            this.diagnosisNotesCell.StylePriority.UseTextAlignment = false;
            this.diagnosisNotesCell.Text = "Bill Amount";
            this.diagnosisNotesCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.diagnosisNotesCell.Weight = 0.7267501070604448D;
            // 
            // diagnosisFlagCell
            // 
            this.diagnosisFlagCell.BackColor = System.Drawing.Color.Transparent;
            this.diagnosisFlagCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.diagnosisFlagCell.Name = "diagnosisFlagCell";
            this.diagnosisFlagCell.StylePriority.UseBackColor = false;
            this.diagnosisFlagCell.StylePriority.UseBorders = false;
            this.diagnosisFlagCell.StylePriority.UseTextAlignment = false;
            this.diagnosisFlagCell.Text = "Current Balance";
            this.diagnosisFlagCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.diagnosisFlagCell.Weight = 0.8782927213294732D;
            // 
            // testDetailReport
            // 
            this.testDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.testDetailBand,
            this.testGroupHeader});
            this.testDetailReport.DataMember = "Patients";
            this.testDetailReport.DataSource = this.invoiceDataSource;
            this.testDetailReport.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("testDetailReport.ExpressionBindings"))});
            this.testDetailReport.Level = 1;
            this.testDetailReport.Name = "testDetailReport";
            // 
            // testDetailBand
            // 
            this.testDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.testTable});
            this.testDetailBand.HeightF = 25F;
            this.testDetailBand.Name = "testDetailBand";
            this.testDetailBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.doctorSubBand});
            // 
            // testTable
            // 
            this.testTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.testTable.Name = "testTable";
            this.testTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.testHeaderRow});
            this.testTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // testHeaderRow
            // 
            this.testHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.testCodeCell,
            this.testNameCell,
            this.testResultCell,
            this.testUnitCell});
            this.testHeaderRow.Name = "testHeaderRow";
            this.testHeaderRow.Weight = 11.5D;
            // 
            // testCodeCell
            // 
            this.testCodeCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("testCodeCell.ExpressionBindings"))});
            this.testCodeCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F);
            this.testCodeCell.Name = "testCodeCell";
            this.testCodeCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.testCodeCell.StylePriority.UseFont = false;
            this.testCodeCell.StylePriority.UsePadding = false;
            this.testCodeCell.StylePriority.UseTextAlignment = false;
            this.testCodeCell.Text = "testCodeCell";
            this.testCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.testCodeCell.Weight = 0.2518891687657431D;
            // 
            // testNameCell
            // 
            this.testNameCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("testNameCell.ExpressionBindings"))});
            this.testNameCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F);
            this.testNameCell.Name = "testNameCell";
            this.testNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.testNameCell.StylePriority.UseFont = false;
            this.testNameCell.StylePriority.UsePadding = false;
            this.testNameCell.StylePriority.UseTextAlignment = false;
            this.testNameCell.Text = "testNameCell";
            this.testNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.testNameCell.Weight = 0.2518891687657431D;
            // 
            // testResultCell
            // 
            this.testResultCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("testResultCell.ExpressionBindings"))});
            this.testResultCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F);
            this.testResultCell.Name = "testResultCell";
            this.testResultCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.testResultCell.StylePriority.UseFont = false;
            this.testResultCell.StylePriority.UsePadding = false;
            this.testResultCell.StylePriority.UseTextAlignment = false;
            this.testResultCell.Text = "testResultCell";
            this.testResultCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.testResultCell.Weight = 0.2518891687657431D;
            // 
            // testUnitCell
            // 
            this.testUnitCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("testUnitCell.ExpressionBindings"))});
            this.testUnitCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F);
            this.testUnitCell.Name = "testUnitCell";
            this.testUnitCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.testUnitCell.StylePriority.UseFont = false;
            this.testUnitCell.StylePriority.UsePadding = false;
            this.testUnitCell.StylePriority.UseTextAlignment = false;
            this.testUnitCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.testUnitCell.TextFormatString = "{0:c2}";
            this.testUnitCell.Weight = 0.2518891687657431D;
            // 
            // doctorSubBand
            // 
            this.doctorSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.collectedDateLabel});
            this.doctorSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("doctorSubBand.ExpressionBindings"))});
            this.doctorSubBand.HeightF = 12.99998F;
            this.doctorSubBand.Name = "doctorSubBand";
            // 
            // collectedDateLabel
            // 
            this.collectedDateLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("collectedDateLabel.ExpressionBindings"))});
            this.collectedDateLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.collectedDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
            this.collectedDateLabel.Multiline = true;
            this.collectedDateLabel.Name = "collectedDateLabel";
            this.collectedDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.collectedDateLabel.SizeF = new System.Drawing.SizeF(781.9996F, 12.99998F);
            this.collectedDateLabel.StylePriority.UseFont = false;
            this.collectedDateLabel.Text = "orderNumberLabel";
            // 
            // testGroupHeader
            // 
            this.testGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.chargeTable});
            this.testGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.testGroupHeader.HeightF = 50F;
            this.testGroupHeader.Name = "testGroupHeader";
            this.testGroupHeader.RepeatEveryPage = true;
            // 
            // chargeTable
            // 
            this.chargeTable.BackColor = System.Drawing.Color.Gainsboro;
            this.chargeTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.chargeTable.Name = "chargeTable";
            this.chargeTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.doctorRow,
            this.chargeHeaderRow});
            this.chargeTable.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.chargeTable.StylePriority.UseBackColor = false;
            // 
            // doctorRow
            // 
            this.doctorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.doctorNameCell});
            this.doctorRow.Name = "doctorRow";
            this.doctorRow.Weight = 11.5D;
            // 
            // doctorNameCell
            // 
            this.doctorNameCell.BackColor = System.Drawing.Color.Transparent;
            this.doctorNameCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.doctorNameCell.Font = new DevExpress.Drawing.DXFont("Calibri", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.doctorNameCell.Name = "doctorNameCell";
            this.doctorNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.doctorNameCell.StylePriority.UseBackColor = false;
            this.doctorNameCell.StylePriority.UseBorders = false;
            this.doctorNameCell.StylePriority.UseFont = false;
            this.doctorNameCell.StylePriority.UsePadding = false;
            this.doctorNameCell.StylePriority.UseTextAlignment = false;
            this.doctorNameCell.Text = "";
            this.doctorNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.doctorNameCell.Weight = 1.0075566750629723D;
            // 
            // chargeHeaderRow
            // 
            this.chargeHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.chargeCodeCell,
            this.chargeDescriptionCell,
            this.chargeQuantityCell,
            this.chargeAmountCell});
            this.chargeHeaderRow.Name = "chargeHeaderRow";
            this.chargeHeaderRow.Weight = 11.5D;
            // 
            // chargeCodeCell
            // 
            this.chargeCodeCell.BackColor = System.Drawing.Color.Transparent;
            this.chargeCodeCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.chargeCodeCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.chargeCodeCell.Name = "chargeCodeCell";
            this.chargeCodeCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chargeCodeCell.StylePriority.UseBackColor = false;
            this.chargeCodeCell.StylePriority.UseBorders = false;
            this.chargeCodeCell.StylePriority.UseFont = false;
            this.chargeCodeCell.StylePriority.UsePadding = false;
            this.chargeCodeCell.StylePriority.UseTextAlignment = false;
            this.chargeCodeCell.Text = "";
            this.chargeCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.chargeCodeCell.Weight = 0.2518891687657431D;
            // 
            // chargeDescriptionCell
            // 
            this.chargeDescriptionCell.BackColor = System.Drawing.Color.Transparent;
            this.chargeDescriptionCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.chargeDescriptionCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.chargeDescriptionCell.Name = "chargeDescriptionCell";
            this.chargeDescriptionCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chargeDescriptionCell.StylePriority.UseBackColor = false;
            this.chargeDescriptionCell.StylePriority.UseBorders = false;
            this.chargeDescriptionCell.StylePriority.UseFont = false;
            this.chargeDescriptionCell.StylePriority.UsePadding = false;
            this.chargeDescriptionCell.StylePriority.UseTextAlignment = false;
            this.chargeDescriptionCell.Text = "";
            this.chargeDescriptionCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.chargeDescriptionCell.Weight = 0.2518891687657431D;
            // 
            // chargeQuantityCell
            // 
            this.chargeQuantityCell.BackColor = System.Drawing.Color.Transparent;
            this.chargeQuantityCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.chargeQuantityCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.chargeQuantityCell.Name = "chargeQuantityCell";
            this.chargeQuantityCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chargeQuantityCell.StylePriority.UseBackColor = false;
            this.chargeQuantityCell.StylePriority.UseBorders = false;
            this.chargeQuantityCell.StylePriority.UseFont = false;
            this.chargeQuantityCell.StylePriority.UsePadding = false;
            this.chargeQuantityCell.StylePriority.UseTextAlignment = false;
            this.chargeQuantityCell.Text = "";
            this.chargeQuantityCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.chargeQuantityCell.Weight = 0.2518891687657431D;
            // 
            // chargeAmountCell
            // 
            this.chargeAmountCell.BackColor = System.Drawing.Color.Transparent;
            this.chargeAmountCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.chargeAmountCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.chargeAmountCell.Name = "chargeAmountCell";
            this.chargeAmountCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chargeAmountCell.StylePriority.UseBackColor = false;
            this.chargeAmountCell.StylePriority.UseBorders = false;
            this.chargeAmountCell.StylePriority.UseFont = false;
            this.chargeAmountCell.StylePriority.UsePadding = false;
            this.chargeAmountCell.StylePriority.UseTextAlignment = false;
            this.chargeAmountCell.Text = "Current Balance";
            this.chargeAmountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.chargeAmountCell.Weight = 0.2518891687657431D;
            // 
            // doctorGroupFooter
            // 
            this.doctorGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.doctorLabel});
            this.doctorGroupFooter.HeightF = 28.125F;
            this.doctorGroupFooter.Name = "doctorGroupFooter";
            // 
            // doctorLabel
            // 
            this.doctorLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.doctorLabel.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.doctorLabel.Name = "doctorLabel";
            this.doctorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.doctorLabel.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
            this.doctorLabel.StylePriority.UseFont = false;
            this.doctorLabel.StylePriority.UseTextAlignment = false;
            this.doctorLabel.Text = "labelIncludedInvoicesCount";
            this.doctorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // reportDateParameter
            // 
            this.reportDateParameter.Name = "cDecimalPrecession";
            this.reportDateParameter.Type = typeof(bool);
            this.reportDateParameter.ValueInfo = "True";
            // 
            // reportTitleParameter
            // 
            this.reportTitleParameter.Name = "cShowPriceWithTax";
            // 
            // totalAmountField
            // 
            this.totalAmountField.DataMember = "Patients";
            this.totalAmountField.Expression = resources.GetString("totalAmountField.Expression");
            this.totalAmountField.Name = "LevelPatientInvoicesCalc";
            // 
            // invoiceGroupHeader
            // 
            this.invoiceGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.diagnosisTable});
            this.invoiceGroupHeader.HeightF = 38.3796F;
            this.invoiceGroupHeader.Level = 1;
            this.invoiceGroupHeader.Name = "invoiceGroupHeader";
            // 
            // secondaryGroupHeader
            // 
            this.secondaryGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.orderTable,
            this.orderNumberLabel,
            this.paymentLabel,
            this.patientNameLabel});
            this.secondaryGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("rUrnName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.secondaryGroupHeader.HeightF = 158.3328F;
            this.secondaryGroupHeader.Level = 2;
            this.secondaryGroupHeader.Name = "secondaryGroupHeader";
            this.secondaryGroupHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.secondarySubBand});
            // 
            // orderTable
            // 
            this.orderTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.orderTable.BorderWidth = 0.5F;
            this.orderTable.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F);
            this.orderTable.LocationFloat = new DevExpress.Utils.PointFloat(438.2916F, 15.67001F);
            this.orderTable.Name = "orderTable";
            this.orderTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.orderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.orderHeaderRow,
            this.orderDetailRow,
            this.orderFooterRow,
            this.resultRow});
            this.orderTable.SizeF = new System.Drawing.SizeF(353.8473F, 103.6355F);
            this.orderTable.StylePriority.UseBorders = false;
            this.orderTable.StylePriority.UseBorderWidth = false;
            this.orderTable.StylePriority.UseFont = false;
            // 
            // orderHeaderRow
            // 
            this.orderHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.orderCodeCell,
            this.orderNameCell});
            this.orderHeaderRow.Name = "orderHeaderRow";
            this.orderHeaderRow.Weight = 1D;
            // 
            // orderCodeCell
            // 
            this.orderCodeCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.orderCodeCell.Multiline = true;
            this.orderCodeCell.Name = "orderCodeCell";
            this.orderCodeCell.StylePriority.UseFont = false;
            this.orderCodeCell.StylePriority.UseTextAlignment = false;
            this.orderCodeCell.Text = "Business Unit";
            this.orderCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.orderCodeCell.Weight = 1D;
            // 
            // orderNameCell
            // 
            this.orderNameCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.orderNameCell.Multiline = true;
            this.orderNameCell.Name = "orderNameCell";
            this.orderNameCell.StylePriority.UseFont = false;
            this.orderNameCell.StylePriority.UseTextAlignment = false;
            this.orderNameCell.Text = "Current Balance";
            this.orderNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.orderNameCell.Weight = 1D;
            // 
            // orderDetailRow
            // 
            this.orderDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.orderQuantityCell,
            this.orderPriceCell});
            this.orderDetailRow.Name = "orderDetailRow";
            this.orderDetailRow.Weight = 1D;
            // 
            // orderQuantityCell
            // 
            this.orderQuantityCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.orderQuantityCell.Multiline = true;
            this.orderQuantityCell.Name = "orderQuantityCell";
            this.orderQuantityCell.StylePriority.UseFont = false;
            this.orderQuantityCell.StylePriority.UseTextAlignment = false;
            this.orderQuantityCell.Text = "Total";
            this.orderQuantityCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.orderQuantityCell.Weight = 1D;
            // 
            // orderPriceCell
            // 
            this.orderPriceCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("orderPriceCell.ExpressionBindings"))});
            this.orderPriceCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.orderPriceCell.Multiline = true;
            this.orderPriceCell.Name = "orderPriceCell";
            this.orderPriceCell.StylePriority.UseFont = false;
            this.orderPriceCell.StylePriority.UseTextAlignment = false;
            this.orderPriceCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.orderPriceCell.Weight = 1D;
            // 
            // orderFooterRow
            // 
            this.orderFooterRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.orderTotalCell,
            this.orderDiscountCell});
            this.orderFooterRow.Name = "orderFooterRow";
            this.orderFooterRow.Weight = 1D;
            // 
            // orderTotalCell
            // 
            this.orderTotalCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.orderTotalCell.Multiline = true;
            this.orderTotalCell.Name = "orderTotalCell";
            this.orderTotalCell.StylePriority.UseFont = false;
            this.orderTotalCell.StylePriority.UseTextAlignment = false;
            this.orderTotalCell.Text = "Unallocated";
            this.orderTotalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.orderTotalCell.Weight = 1D;
            // 
            // orderDiscountCell
            // 
            this.orderDiscountCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("orderDiscountCell.ExpressionBindings"))});
            this.orderDiscountCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.orderDiscountCell.Multiline = true;
            this.orderDiscountCell.Name = "orderDiscountCell";
            this.orderDiscountCell.StylePriority.UseFont = false;
            this.orderDiscountCell.StylePriority.UseTextAlignment = false;
            this.orderDiscountCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.orderDiscountCell.Weight = 1D;
            // 
            // resultRow
            // 
            this.resultRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.resultCodeCell,
            this.resultValueCell});
            this.resultRow.Name = "resultRow";
            this.resultRow.Weight = 1D;
            // 
            // resultCodeCell
            // 
            this.resultCodeCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.resultCodeCell.Multiline = true;
            this.resultCodeCell.Name = "resultCodeCell";
            this.resultCodeCell.StylePriority.UseFont = false;
            this.resultCodeCell.StylePriority.UseTextAlignment = false;
            this.resultCodeCell.Text = "";
            this.resultCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.resultCodeCell.Weight = 1D;
            // 
            // resultValueCell
            // 
            this.resultValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("resultValueCell.ExpressionBindings"))});
            this.resultValueCell.Font = new DevExpress.Drawing.DXFont("Calibri", 9F);
            this.resultValueCell.Multiline = true;
            this.resultValueCell.Name = "resultValueCell";
            this.resultValueCell.StylePriority.UseFont = false;
            this.resultValueCell.StylePriority.UseTextAlignment = false;
            this.resultValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.resultValueCell.Weight = 1D;
            // 
            // orderNumberLabel
            // 
            this.orderNumberLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", resources.GetString("orderNumberLabel.ExpressionBindings"))});
            this.orderNumberLabel.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.orderNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 56.67F);
            this.orderNumberLabel.Multiline = true;
            this.orderNumberLabel.Name = "orderNumberLabel";
            this.orderNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.orderNumberLabel.SizeF = new System.Drawing.SizeF(316.3195F, 18F);
            this.orderNumberLabel.StylePriority.UseFont = false;
            // 
            // secondarySubBand
            // 
            this.secondarySubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.patientIdLabel});
            this.secondarySubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", resources.GetString("secondarySubBand.ExpressionBindings"))});
            this.secondarySubBand.HeightF = 17.70859F;
            this.secondarySubBand.Name = "secondarySubBand";
            // 
            // patientIdParameter
            // 
            this.patientIdParameter.Name = "cLogoFile";
            this.patientIdParameter.Visible = false;
            // 
            // visitIdParameter
            // 
            this.visitIdParameter.Description = "";
            this.visitIdParameter.Name = "cLogoFilePath";
            this.visitIdParameter.ValueInfo = "Images";
            this.visitIdParameter.Visible = false;
            // 
            // InvoicePatientDetailFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.invoiceDetailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.patientGroupHeader,
            this.patientDetailReport,
            this.testDetailReport,
            this.doctorGroupFooter,
            this.invoiceGroupHeader,
            this.secondaryGroupHeader});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.totalAmountField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.invoiceDataSource});
            this.DataSource = this.invoiceDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.invoiceIdParameter,
            this.statusParameter,
            this.startDateParameter,
            this.endDateParameter,
            this.reportDateParameter,
            this.reportTitleParameter,
            this.patientIdParameter,
            this.visitIdParameter});
            this.SnapGridSize = 6F;
            this.Version = "20.2";
            this.AfterPrint += new System.EventHandler(this.AssignWatermarksToPages);
            ((System.ComponentModel.ISupportInitialize)(this.notesRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosisTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chargeTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
