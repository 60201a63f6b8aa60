/*
 * Lays out a DevExpress report grouped by BlankResultID and bound to OrderResultDTO data.
 */
using System;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Order;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    public partial class OrderDetailFax : XtraReport
    {
        /// <summary>
        /// BeginInit and EndInit wrap all property setup so that the controls finish initializing
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderDetailFax));
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportParameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportParameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.orderGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.barCode = new DevExpress.XtraReports.UI.XRBarCode();
            this.pageLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.pageLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.orderNumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.customerNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.dateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.totalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.itemGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.pageTable = new DevExpress.XtraReports.UI.XRTable();
            this.pageTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.pageTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pageTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pageTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.panel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.itemsTable = new DevExpress.XtraReports.UI.XRTable();
            this.subtotalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.subtotalCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.itemsHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.subtotalCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subtotalCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsDataRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.quantityCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.subtotalCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.descriptionCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.priceCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.itemsFooterRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subtotalCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.taxCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.panel1Label = new DevExpress.XtraReports.UI.XRLabel();
            this.panel2 = new DevExpress.XtraReports.UI.XRPanel();
            this.logoPicture = new DevExpress.XtraReports.UI.XRPictureBox();
            this.signatureLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.footerLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.footerLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.panel3 = new DevExpress.XtraReports.UI.XRPanel();
            this.paymentTable = new DevExpress.XtraReports.UI.XRTable();
            this.paymentRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.paymentCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.panel3Label = new DevExpress.XtraReports.UI.XRLabel();
            this.panel4 = new DevExpress.XtraReports.UI.XRPanel();
            this.shippingTable = new DevExpress.XtraReports.UI.XRTable();
            this.shippingRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.shippingCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.notesRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.notesCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.panel4Label1 = new DevExpress.XtraReports.UI.XRLabel();
            this.panel4Label2 = new DevExpress.XtraReports.UI.XRLabel();
            this.billingSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.detailReportBand = new DevExpress.XtraReports.UI.DetailReportBand();
            this.nestedDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.nestedTable = new DevExpress.XtraReports.UI.XRTable();
            this.nestedRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.nestedCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.nestedCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.nestedCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pageTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBand = new DevExpress.XtraReports.UI.SubBand();
            this.richTextFooter = new DevExpress.XtraReports.UI.XRRichText();
            this.richTextSub1 = new DevExpress.XtraReports.UI.XRRichText();
            this.richTextSub2 = new DevExpress.XtraReports.UI.XRRichText();
            this.nestedGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.nestedGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.nestedGroupRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.nestedGroupCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.nestedGroupCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.nestedGroupCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pageTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.nestedGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.footerTable = new DevExpress.XtraReports.UI.XRTable();
            this.footerTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerTableSecondRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerTableSecondCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.richTextTop = new DevExpress.XtraReports.UI.XRRichText();
            this.richTextBottom = new DevExpress.XtraReports.UI.XRRichText();
            this.footerTableThirdRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.footerTableThirdCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerTableThirdCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerTableThirdCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportParameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            this.reportParameter5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.footerLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.footerLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.footerLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pageTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shippingTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nestedTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextSub1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextSub2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nestedGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailPanel
            // 
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = "DetailPanel";
            this.detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // HeaderPanel
            // 
            this.topMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerLabel3,
            this.footerLabel4,
            this.footerLabel5,
            this.titleLabel});
            this.topMarginBand.HeightF = 114F;
            this.topMarginBand.Name = "HeaderPanel";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblProtocolTxt
            // 
            this.titleLabel.BorderWidth = 0F;
            this.titleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 20F, DevExpress.Drawing.DXFontStyle.Bold);
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(561.2499F, 56.60419F);
            this.titleLabel.Name = "lblProtocolTxt";
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(234.7501F, 39F);
            this.titleLabel.StylePriority.UseBorderWidth = false;
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseForeColor = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = "Оповiщення";
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.reportParameter1.Description = "Адреса";
            this.reportParameter1.Name = "Адреса";
            // 
            // FooterPanel
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.pageCountInfo,
            this.pageFooterLabel});
            this.bottomMarginBand.HeightF = 81F;
            this.bottomMarginBand.Name = "FooterPanel";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lbPrintDateTime
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(526.6665F, 9.999974F);
            this.pageNumberInfo.Name = "lbPrintDateTime";
            this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageNumberInfo.SizeF = new System.Drawing.SizeF(269.3334F, 18F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.pageNumberInfo.TextFormatString = "{0:dd.MM.yyyy HH:mm}";
            // 
            // cbPagination
            // 
            this.pageCountInfo.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(280.9848F, 9.999974F);
            this.pageCountInfo.Name = "cbPagination";
            this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
            this.pageCountInfo.SizeF = new System.Drawing.SizeF(226.052F, 18F);
            this.pageCountInfo.StylePriority.UseFont = false;
            this.pageCountInfo.StylePriority.UseTextAlignment = false;
            this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageCountInfo.TextFormatString = "Сторінка {0} з {1}";
            // 
            // label9
            // 
            this.pageFooterLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Адреса3] + \' | тел. \' + [Адреса2]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[Адреса3] + \' | тел. \' + [Адреса2]")});
            this.pageFooterLabel.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.pageFooterLabel.ForeColor = System.Drawing.Color.Black;
            this.pageFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            this.pageFooterLabel.Name = "label9";
            this.pageFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageFooterLabel.SizeF = new System.Drawing.SizeF(275.9478F, 18F);
            this.pageFooterLabel.StylePriority.UseFont = false;
            this.pageFooterLabel.StylePriority.UseForeColor = false;
            this.pageFooterLabel.StylePriority.UseTextAlignment = false;
            this.pageFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.reportParameter4.Description = "Телефон";
            this.reportParameter4.Name = "Телефон";
            // 
            // GroupHeader1
            // 
            this.orderGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.barCode,
            this.pageLabel1,
            this.pageLabel2,
            this.orderNumberLabel,
            this.customerNameLabel,
            this.dateLabel,
            this.totalLabel});
            this.orderGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("BlankResultID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.orderGroupHeader.HeightF = 117.4583F;
            this.orderGroupHeader.Level = 1;
            this.orderGroupHeader.Name = "GroupHeader1";
            this.orderGroupHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.orderGroupHeader.RepeatEveryPage = true;
            // 
            // barCode1
            // 
            this.barCode.AutoModule = true;
            this.barCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NumberFA]")});
            this.barCode.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barCode.LocationFloat = new DevExpress.Utils.PointFloat(596.0003F, 0F);
            this.barCode.Name = "barCode1";
            this.barCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barCode.SizeF = new System.Drawing.SizeF(199.9993F, 80.45829F);
            this.barCode.StylePriority.UseFont = false;
            this.barCode.StylePriority.UseTextAlignment = false;
            this.barCode.Symbology = code128Generator1;
            this.barCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.pageLabel1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.pageLabel1.LocationFloat = new DevExpress.Utils.PointFloat(571.6666F, 94.4583F);
            this.pageLabel1.Name = "label1";
            this.pageLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageLabel1.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.pageLabel1.StylePriority.UseFont = false;
            this.pageLabel1.StylePriority.UseTextAlignment = false;
            this.pageLabel1.Text = "Лаб.штрих-код:";
            this.pageLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // cbAgeYears
            // 
            this.pageLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [AgeYears];")});
            this.pageLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.pageLabel2.LocationFloat = new DevExpress.Utils.PointFloat(671.6666F, 94.4583F);
            this.pageLabel2.Name = "cbAgeYears";
            this.pageLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageLabel2.SizeF = new System.Drawing.SizeF(124.3334F, 23F);
            this.pageLabel2.StylePriority.UseFont = false;
            this.pageLabel2.StylePriority.UseTextAlignment = false;
            this.pageLabel2.Text = "xrLabel1";
            this.pageLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // cbBirthday
            // 
            this.orderNumberLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text  = [CB_Birthday] + \'\' + [rd 2 Years];")});
            this.orderNumberLabel.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.orderNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 68.99995F);
            this.orderNumberLabel.Name = "cbBirthday";
            this.orderNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.orderNumberLabel.SizeF = new System.Drawing.SizeF(370.0556F, 23.00001F);
            this.orderNumberLabel.StylePriority.UseFont = false;
            this.orderNumberLabel.StylePriority.UseTextAlignment = false;
            this.orderNumberLabel.Text = "lbSexy1";
            this.orderNumberLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // cbAddressFromAndToPatient
            // 
            this.customerNameLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [cbAddressFromAndToPatient];")});
            this.customerNameLabel.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.customerNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.99997F);
            this.customerNameLabel.Name = "cbAddressFromAndToPatient";
            this.customerNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.customerNameLabel.SizeF = new System.Drawing.SizeF(370.0556F, 23F);
            this.customerNameLabel.StylePriority.UseFont = false;
            this.customerNameLabel.StylePriority.UseTextAlignment = false;
            this.customerNameLabel.Text = "lbSexy1";
            this.customerNameLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // cbPatientFIO
            // 
            this.dateLabel.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.dateLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.dateLabel.Name = "cbPatientFIO";
            this.dateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.dateLabel.SizeF = new System.Drawing.SizeF(370.0556F, 23F);
            this.dateLabel.StylePriority.UseFont = false;
            this.dateLabel.StylePriority.UseTextAlignment = false;
            this.dateLabel.Text = "Нет данных";
            this.dateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbSexy1
            // 
            this.totalLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = (([NewBorn]==true) ? \'Новорожденный, пол: \' : \'Пол: \') + [Sex2];")});
            this.totalLabel.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Italic);
            this.totalLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            this.totalLabel.Name = "lbSexy1";
            this.totalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.totalLabel.SizeF = new System.Drawing.SizeF(370.0556F, 23F);
            this.totalLabel.StylePriority.UseFont = false;
            this.totalLabel.StylePriority.UseTextAlignment = false;
            this.totalLabel.Text = "lbSexy1";
            this.totalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupHeader2
            // 
            this.itemGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageTable,
            this.panel1,
            this.panel1Label,
            this.panel2,
            this.panel3,
            this.panel3Label,
            this.panel4,
            this.panel4Label1,
            this.panel4Label2,
            this.billingSubreport});
            this.itemGroupHeader.HeightF = 319.1667F;
            this.itemGroupHeader.Name = "GroupHeader2";
            // 
            // xrTable11
            // 
            this.pageTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 176.0416F);
            this.pageTable.Name = "xrTable11";
            this.pageTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.pageTableRow});
            this.pageTable.SizeF = new System.Drawing.SizeF(795.9995F, 52.50003F);
            // 
            // xrTableRow9
            // 
            this.pageTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.pageTableCell1,
            this.pageTableCell2,
            this.pageTableCell3});
            this.pageTableRow.Name = "xrTableRow9";
            this.pageTableRow.Weight = 2.1000008667950669D;
            // 
            // xrTableCell25
            // 
            this.pageTableCell1.BackColor = System.Drawing.Color.Transparent;
            this.pageTableCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.pageTableCell1.Multiline = true;
            this.pageTableCell1.Name = "xrTableCell25";
            this.pageTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.pageTableCell1.StylePriority.UseBackColor = false;
            this.pageTableCell1.StylePriority.UseFont = false;
            this.pageTableCell1.StylePriority.UsePadding = false;
            this.pageTableCell1.StylePriority.UseTextAlignment = false;
            this.pageTableCell1.Text = "Наименование";
            this.pageTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageTableCell1.Weight = 1.0400045254968266D;
            // 
            // xrTableCell26
            // 
            this.pageTableCell2.BackColor = System.Drawing.Color.Transparent;
            this.pageTableCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.pageTableCell2.Multiline = true;
            this.pageTableCell2.Name = "xrTableCell26";
            this.pageTableCell2.StylePriority.UseBackColor = false;
            this.pageTableCell2.StylePriority.UseFont = false;
            this.pageTableCell2.StylePriority.UseTextAlignment = false;
            this.pageTableCell2.Text = "Результат";
            this.pageTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageTableCell2.Weight = 0.87959358630824813D;
            // 
            // xrTableCell33
            // 
            this.pageTableCell3.BackColor = System.Drawing.Color.Transparent;
            this.pageTableCell3.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.pageTableCell3.Multiline = true;
            this.pageTableCell3.Name = "xrTableCell33";
            this.pageTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.pageTableCell3.StylePriority.UseBackColor = false;
            this.pageTableCell3.StylePriority.UseFont = false;
            this.pageTableCell3.StylePriority.UsePadding = false;
            this.pageTableCell3.StylePriority.UseTextAlignment = false;
            this.pageTableCell3.Text = "Норма/Ед.изм.";
            this.pageTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageTableCell3.Weight = 1.0804018881949249D;
            // 
            // lbPassportN
            // 
            this.panel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.itemsTable});
            this.panel1.KeepTogether = false;
            this.panel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.panel1.Name = "lbPassportN";
            this.panel1.SizeF = new System.Drawing.SizeF(561.2499F, 176.0416F);
            this.panel1.StylePriority.UseBorders = false;
            // 
            // xrTable4
            // 
            this.itemsTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.itemsTable.Name = "xrTable4";
            this.itemsTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.itemsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.subtotalRow,
            this.itemsHeaderRow,
            this.itemsDataRow,
            this.itemsFooterRow,
            this.taxRow,
            this.totalRow,
            this.summaryRow});
            this.itemsTable.SizeF = new System.Drawing.SizeF(561.2499F, 175F);
            this.itemsTable.StylePriority.UsePadding = false;
            this.itemsTable.StylePriority.UseTextAlignment = false;
            this.itemsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow13
            // 
            this.subtotalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subtotalCell1});
            this.subtotalRow.Name = "xrTableRow13";
            this.subtotalRow.Weight = 1D;
            // 
            // xrTableCell44
            // 
            this.subtotalCell1.BackColor = System.Drawing.Color.Transparent;
            this.subtotalCell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.subtotalCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subtotalCell1.Name = "xrTableCell44";
            this.subtotalCell1.StylePriority.UseBackColor = false;
            this.subtotalCell1.StylePriority.UseBorders = false;
            this.subtotalCell1.StylePriority.UseFont = false;
            this.subtotalCell1.StylePriority.UseTextAlignment = false;
            this.subtotalCell1.Text = "Ответы пациента на вопросы анкеты:";
            this.subtotalCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.subtotalCell1.Weight = 5D;
            // 
            // xrTableRow12
            // 
            this.itemsHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.itemsHeaderCell,
            this.subtotalCell2,
            this.subtotalCell3});
            this.itemsHeaderRow.Name = "xrTableRow12";
            this.itemsHeaderRow.Weight = 1D;
            // 
            // xrTableCell29
            // 
            this.itemsHeaderCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameLaboratory];")});
            this.itemsHeaderCell.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            this.itemsHeaderCell.Name = "xrTableCell29";
            this.itemsHeaderCell.StylePriority.UseFont = false;
            this.itemsHeaderCell.Text = "xrTableCell29";
            this.itemsHeaderCell.Weight = 3D;
            // 
            // xrTableCell30
            // 
            this.subtotalCell2.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subtotalCell2.Name = "xrTableCell30";
            this.subtotalCell2.StylePriority.UseFont = false;
            this.subtotalCell2.Text = "для:";
            this.subtotalCell2.Weight = 0.5658541956406545D;
            // 
            // xrTableCell31
            // 
            this.subtotalCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameRejectionCause];")});
            this.subtotalCell3.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subtotalCell3.Name = "xrTableCell31";
            this.subtotalCell3.StylePriority.UseFont = false;
            this.subtotalCell3.Weight = 1.4341458043593454D;
            // 
            // xrTableRow11
            // 
            this.itemsDataRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.quantityCell,
            this.subtotalCell4,
            this.descriptionCell,
            this.priceCell});
            this.itemsDataRow.Name = "xrTableRow11";
            this.itemsDataRow.Weight = 1D;
            // 
            // xrTableCell36
            // 
            this.quantityCell.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.quantityCell.Name = "xrTableCell36";
            this.quantityCell.StylePriority.UseFont = false;
            this.quantityCell.Text = "Группа";
            this.quantityCell.Weight = 1.0512251593656823D;
            // 
            // xrTableCell37
            // 
            this.subtotalCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameMU];")});
            this.subtotalCell4.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.subtotalCell4.Name = "xrTableCell37";
            this.subtotalCell4.StylePriority.UseFont = false;
            this.subtotalCell4.Text = "xrTableCell37";
            this.subtotalCell4.Weight = 1.9487748406343177D;
            // 
            // xrTableCell38
            // 
            this.descriptionCell.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.descriptionCell.Name = "xrTableCell38";
            this.descriptionCell.StylePriority.UseFont = false;
            this.descriptionCell.Text = "Лист:";
            this.descriptionCell.Weight = 0.4730554466860921D;
            // 
            // xrTableCell39
            // 
            this.priceCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SheetNumber]")});
            this.priceCell.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            this.priceCell.Name = "xrTableCell39";
            this.priceCell.StylePriority.UseFont = false;
            this.priceCell.Weight = 1.5269445533139079D;
            // 
            // xrTableRow12
            // 
            this.itemsFooterRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerCell1,
            this.subtotalCell5,
            this.footerCell2,
            this.footerCell3});
            this.itemsFooterRow.Name = "xrTableRow12";
            this.itemsFooterRow.Weight = 1D;
            // 
            // xrTableCell43
            // 
            this.footerCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerCell1.Name = "xrTableCell43";
            this.footerCell1.StylePriority.UseFont = false;
            this.footerCell1.Text = "Лаборатория";
            this.footerCell1.Weight = 1.0512251593656823D;
            // 
            // xrTableCell46
            // 
            this.subtotalCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameLaboratory];")});
            this.subtotalCell5.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.subtotalCell5.Name = "xrTableCell46";
            this.subtotalCell5.StylePriority.UseFont = false;
            this.subtotalCell5.Text = "xrTableCell46";
            this.subtotalCell5.Weight = 1.4071081231050209D;
            // 
            // xrTableCell52
            // 
            this.footerCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerCell2.Name = "xrTableCell52";
            this.footerCell2.StylePriority.UseFont = false;
            this.footerCell2.Text = "Заказ:";
            this.footerCell2.Weight = 0.5416667175292968D;
            // 
            // xrTableCell53
            // 
            this.footerCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NumberFAExternal];")});
            this.footerCell3.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.footerCell3.Name = "xrTableCell53";
            this.footerCell3.StylePriority.UseFont = false;
            this.footerCell3.Text = "xrTableCell53";
            this.footerCell3.Weight = 2D;
            // 
            // xrTableRow17
            // 
            this.taxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.taxCell1,
            this.taxCell2,
            this.taxCell3,
            this.taxCell4});
            this.taxRow.Name = "xrTableRow17";
            this.taxRow.Weight = 1D;
            // 
            // xrTableCell48
            // 
            this.taxCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.taxCell1.Name = "xrTableCell48";
            this.taxCell1.StylePriority.UseFont = false;
            this.taxCell1.Text = "Исследование";
            this.taxCell1.Weight = 1.0512251593656823D;
            // 
            // xrTableCell49
            // 
            this.taxCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameMU];")});
            this.taxCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.taxCell2.Name = "xrTableCell49";
            this.taxCell2.StylePriority.UseFont = false;
            this.taxCell2.Text = "xrTableCell49";
            this.taxCell2.Weight = 1.4071081231050209D;
            // 
            // xrTableCell54
            // 
            this.taxCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.taxCell3.Name = "xrTableCell54";
            this.taxCell3.StylePriority.UseFont = false;
            this.taxCell3.Text = "Создан:";
            this.taxCell3.Weight = 0.5416667175292968D;
            // 
            // xrTableCell55
            // 
            this.taxCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [CreatingDateTime];")});
            this.taxCell4.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.taxCell4.Name = "xrTableCell55";
            this.taxCell4.StylePriority.UseFont = false;
            this.taxCell4.Text = "xrTableCell55";
            this.taxCell4.Weight = 2D;
            // 
            // xrTableRow13
            // 
            this.totalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalCell1,
            this.totalCell2});
            this.totalRow.Name = "xrTableRow13";
            this.totalRow.Weight = 1D;
            // 
            // xrTableCell57
            // 
            this.totalCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalCell1.Name = "xrTableCell57";
            this.totalCell1.StylePriority.UseFont = false;
            this.totalCell1.Text = "Результат:";
            this.totalCell1.Weight = 1.0512251593656823D;
            // 
            // xrTableCell58
            // 
            this.totalCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = ([NameDeviation]==\'-\')?null: [NameDeviation];")});
            this.totalCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.totalCell2.Name = "xrTableCell58";
            this.totalCell2.StylePriority.UseFont = false;
            this.totalCell2.Weight = 3.9487748406343175D;
            // 
            // xrTableRow16
            // 
            this.summaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryCell1,
            this.summaryCell2});
            this.summaryRow.Name = "xrTableRow16";
            this.summaryRow.Weight = 1D;
            // 
            // xrTableCell56
            // 
            this.summaryCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell1.Name = "xrTableCell56";
            this.summaryCell1.StylePriority.UseFont = false;
            this.summaryCell1.Text = "Вывод:";
            this.summaryCell1.Weight = 1.0512251593656823D;
            // 
            // xrTableCell35
            // 
            this.summaryCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = ([NameConclusionTest]==\'-\')?null: [NameConclusionTest];")});
            this.summaryCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.summaryCell2.Name = "xrTableCell35";
            this.summaryCell2.StylePriority.UseFont = false;
            this.summaryCell2.Text = "xrTableCell35";
            this.summaryCell2.Weight = 3.9487748406343175D;
            // 
            // xrLabel1
            // 
            this.panel1Label.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel1Label.LocationFloat = new DevExpress.Utils.PointFloat(561.2499F, 0F);
            this.panel1Label.Name = "xrLabel1";
            this.panel1Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.panel1Label.SizeF = new System.Drawing.SizeF(21.45837F, 176.0416F);
            this.panel1Label.StylePriority.UseBorders = false;
            // 
            // xrPanel2
            // 
            this.panel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.logoPicture,
            this.signatureLabel,
            this.footerLabel1,
            this.footerLabel2,
            this.summaryTable});
            this.panel2.KeepTogether = false;
            this.panel2.LocationFloat = new DevExpress.Utils.PointFloat(582.7083F, 0F);
            this.panel2.Name = "xrPanel2";
            this.panel2.SizeF = new System.Drawing.SizeF(213.2915F, 176.0416F);
            this.panel2.StylePriority.UseBorders = false;
            // 
            // xrPictureBox2
            // 
            this.logoPicture.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ImageSource", "[BarCode]")});
            this.logoPicture.LocationFloat = new DevExpress.Utils.PointFloat(20.29199F, 27.00002F);
            this.logoPicture.Name = "xrPictureBox2";
            this.logoPicture.SizeF = new System.Drawing.SizeF(175F, 82F);
            this.logoPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // label25
            // 
            this.signatureLabel.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.signatureLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 127F);
            this.signatureLabel.Multiline = true;
            this.signatureLabel.Name = "label25";
            this.signatureLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.signatureLabel.SizeF = new System.Drawing.SizeF(213.2917F, 18F);
            this.signatureLabel.StylePriority.UseFont = false;
            this.signatureLabel.StylePriority.UseTextAlignment = false;
            this.signatureLabel.Text = "2 (555) 010-0-100";
            this.signatureLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.footerLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = \"ИНН: \" +  [NP_INN];")});
            this.footerLabel1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.footerLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 145F);
            this.footerLabel1.Multiline = true;
            this.footerLabel1.Name = "label24";
            this.footerLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel1.SizeF = new System.Drawing.SizeF(213.2917F, 18F);
            this.footerLabel1.StylePriority.UseFont = false;
            this.footerLabel1.StylePriority.UseTextAlignment = false;
            this.footerLabel1.Text = "label24";
            this.footerLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // label31
            // 
            this.footerLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.footerLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 109F);
            this.footerLabel2.Name = "label31";
            this.footerLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel2.SizeF = new System.Drawing.SizeF(213.2917F, 18F);
            this.footerLabel2.StylePriority.UseFont = false;
            this.footerLabel2.StylePriority.UseTextAlignment = false;
            this.footerLabel2.Text = "Штриход для печатных ответов";
            this.footerLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrTable9
            // 
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.summaryTable.Name = "xrTable9";
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryTableRow});
            this.summaryTable.SizeF = new System.Drawing.SizeF(213.2915F, 25F);
            // 
            // xrTableRow1
            // 
            this.summaryTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryTableCell});
            this.summaryTableRow.Name = "xrTableRow1";
            this.summaryTableRow.Weight = 1D;
            // 
            // labelPriority
            // 
            this.summaryTableCell.BackColor = System.Drawing.Color.Transparent;
            this.summaryTableCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.summaryTableCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text=[Priority] ==0? \'Не срочно\': (([Priority] ==1) ? \'Срочно: 3-4 часа\': ((([" +
                        "Priority] ==2) ? \'Экстренно пробирка 3ч\': \'Экстренно экран\'))"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "([Priority] ==0 || [Priority] ==1 || [Priority] ==2 || [Priority] ==3)")});
            this.summaryTableCell.Font = new DevExpress.Drawing.DXFont("Arial", 11F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.summaryTableCell.Name = "labelPriority";
            this.summaryTableCell.StylePriority.UseBackColor = false;
            this.summaryTableCell.StylePriority.UseBorders = false;
            this.summaryTableCell.StylePriority.UseFont = false;
            this.summaryTableCell.StylePriority.UseTextAlignment = false;
            this.summaryTableCell.Text = "labelPriority";
            this.summaryTableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.summaryTableCell.Weight = 1D;
            this.summaryTableCell.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.AddStatusWatermarkOnPage);
            // 
            // xrPanel1
            // 
            this.panel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.paymentTable});
            this.panel3.KeepTogether = false;
            this.panel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 228.5416F);
            this.panel3.Name = "xrPanel1";
            this.panel3.SizeF = new System.Drawing.SizeF(421.5835F, 25F);
            this.panel3.StylePriority.UseBorders = false;
            // 
            // xrTableTypeAndWaySpecimen
            // 
            this.paymentTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.paymentTable.Name = "xrTableTypeAndWaySpecimen";
            this.paymentTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.paymentTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.paymentRow});
            this.paymentTable.SizeF = new System.Drawing.SizeF(421.5834F, 25F);
            this.paymentTable.StylePriority.UsePadding = false;
            // 
            // xrTableRow10
            // 
            this.paymentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.paymentCell});
            this.paymentRow.Name = "xrTableRow10";
            this.paymentRow.Weight = 1D;
            // 
            // xrTableCell23
            // 
            this.paymentCell.BackColor = System.Drawing.Color.Transparent;
            this.paymentCell.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.paymentCell.Name = "xrTableCell23";
            this.paymentCell.StylePriority.UseBackColor = false;
            this.paymentCell.StylePriority.UseFont = false;
            this.paymentCell.StylePriority.UseTextAlignment = false;
            this.paymentCell.Text = "Тип и способ отбора пробирки:";
            this.paymentCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.paymentCell.Weight = 1D;
            // 
            // label30
            // 
            this.panel3Label.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel3Label.LocationFloat = new DevExpress.Utils.PointFloat(421.5835F, 228.5416F);
            this.panel3Label.Name = "label30";
            this.panel3Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.panel3Label.SizeF = new System.Drawing.SizeF(27.41647F, 62.5F);
            this.panel3Label.StylePriority.UseBorders = false;
            // 
            // xrPanel3
            // 
            this.panel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.shippingTable});
            this.panel4.KeepTogether = false;
            this.panel4.LocationFloat = new DevExpress.Utils.PointFloat(448.9999F, 228.5416F);
            this.panel4.Name = "xrPanel3";
            this.panel4.SizeF = new System.Drawing.SizeF(346.9998F, 62.5F);
            this.panel4.StylePriority.UseBorders = false;
            // 
            // xrTableCancelRejectionCause
            // 
            this.shippingTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.shippingTable.Name = "xrTableCancelRejectionCause";
            this.shippingTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.shippingTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.shippingRow,
            this.notesRow});
            this.shippingTable.SizeF = new System.Drawing.SizeF(346.9999F, 50F);
            this.shippingTable.StylePriority.UsePadding = false;
            // 
            // xrTableRow4
            // 
            this.shippingRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.shippingCell});
            this.shippingRow.Name = "xrTableRow4";
            this.shippingRow.Weight = 1D;
            // 
            // xrTableCell18
            // 
            this.shippingCell.BackColor = System.Drawing.Color.Transparent;
            this.shippingCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.shippingCell.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.shippingCell.Name = "xrTableCell18";
            this.shippingCell.StylePriority.UseBackColor = false;
            this.shippingCell.StylePriority.UseBorders = false;
            this.shippingCell.StylePriority.UseFont = false;
            this.shippingCell.StylePriority.UseTextAlignment = false;
            this.shippingCell.Text = "Причина отказа от обследования:";
            this.shippingCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.shippingCell.Weight = 1D;
            // 
            // xrTableRow6
            // 
            this.notesRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.notesCell});
            this.notesRow.Name = "xrTableRow6";
            this.notesRow.Weight = 1D;
            // 
            // xrTableCell20
            // 
            this.notesCell.BackColor = System.Drawing.Color.Transparent;
            this.notesCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameCancelRejectionCause];")});
            this.notesCell.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.notesCell.Name = "xrTableCell20";
            this.notesCell.StylePriority.UseBackColor = false;
            this.notesCell.StylePriority.UseFont = false;
            this.notesCell.StylePriority.UseTextAlignment = false;
            this.notesCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.notesCell.Weight = 1D;
            // 
            // lbRrefuse
            // 
            this.panel4Label1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel4Label1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.panel4Label1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 291.0416F);
            this.panel4Label1.Name = "lbRrefuse";
            this.panel4Label1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.panel4Label1.SizeF = new System.Drawing.SizeF(123.9583F, 28.12502F);
            this.panel4Label1.StylePriority.UseBorders = false;
            this.panel4Label1.StylePriority.UseFont = false;
            this.panel4Label1.StylePriority.UsePadding = false;
            this.panel4Label1.StylePriority.UseTextAlignment = false;
            this.panel4Label1.Text = "Отказ от обследования:";
            this.panel4Label1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbReject
            // 
            this.panel4Label2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panel4Label2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CancelFormStr]")});
            this.panel4Label2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.panel4Label2.LocationFloat = new DevExpress.Utils.PointFloat(123.9583F, 291.0416F);
            this.panel4Label2.Name = "lbReject";
            this.panel4Label2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.panel4Label2.SizeF = new System.Drawing.SizeF(672.0414F, 28.12503F);
            this.panel4Label2.StylePriority.UseBorders = false;
            this.panel4Label2.StylePriority.UseFont = false;
            this.panel4Label2.StylePriority.UseTextAlignment = false;
            this.panel4Label2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrSubreport1
            // 
            this.billingSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 253.5416F);
            this.billingSubreport.Name = "xrSubreport1";
            this.billingSubreport.ParameterBindings.AddRange(new DevExpress.XtraReports.UI.ParameterBinding[] {
            new DevExpress.XtraReports.UI.ParameterBinding("IdOrderPost", null, "BlankResultID")});
            this.billingSubreport.ReportSource = new SubInsuranceMin();
            this.billingSubreport.SizeF = new System.Drawing.SizeF(421.5834F, 37.50006F);
            // 
            // DetailReport1
            // 
            this.detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.nestedDetailBand,
            this.nestedGroupHeader});
            this.detailReportBand.DataMember = "Order.Service";
            this.detailReportBand.DataSource = this.orderDataSource;
            this.detailReportBand.Level = 0;
            this.detailReportBand.Name = "DetailReport1";
            // 
            // Detail1
            // 
            this.nestedDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.nestedTable});
            this.nestedDetailBand.HeightF = 25F;
            this.nestedDetailBand.Name = "Detail1";
            this.nestedDetailBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBand});
            // 
            // TestTable
            // 
            this.nestedTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.nestedTable.Name = "TestTable";
            this.nestedTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.nestedRow});
            this.nestedTable.SizeF = new System.Drawing.SizeF(795.9996F, 25F);
            // 
            // TestRow
            // 
            this.nestedRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.nestedCell1,
            this.nestedCell2,
            this.nestedCell3,
            this.pageTableCell4});
            this.nestedRow.Name = "TestRow";
            this.nestedRow.Weight = 1D;
            // 
            // TestName
            // 
            this.nestedCell1.BackColor = System.Drawing.Color.Transparent;
            this.nestedCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [NameTest1]")});
            this.nestedCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.nestedCell1.Name = "TestName";
            this.nestedCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.nestedCell1.StylePriority.UseBackColor = false;
            this.nestedCell1.StylePriority.UseFont = false;
            this.nestedCell1.StylePriority.UsePadding = false;
            this.nestedCell1.StylePriority.UseTextAlignment = false;
            this.nestedCell1.Text = "Тест";
            this.nestedCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.nestedCell1.Weight = 1.5249040976338004D;
            // 
            // DateReady
            // 
            this.nestedCell2.BackColor = System.Drawing.Color.Transparent;
            this.nestedCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text  = [DateReadyText];")});
            this.nestedCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.nestedCell2.Name = "DateReady";
            this.nestedCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.nestedCell2.StylePriority.UseBackColor = false;
            this.nestedCell2.StylePriority.UseFont = false;
            this.nestedCell2.StylePriority.UsePadding = false;
            this.nestedCell2.StylePriority.UseTextAlignment = false;
            this.nestedCell2.Text = "Дата готовности";
            this.nestedCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.nestedCell2.Weight = 1.5249040976338004D;
            // 
            // Value
            // 
            this.nestedCell3.BackColor = System.Drawing.Color.Transparent;
            this.nestedCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text=[ValueResult]+\' \'+[DiapasonNorm]")});
            this.nestedCell3.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.nestedCell3.Name = "Value";
            this.nestedCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.nestedCell3.StylePriority.UseBackColor = false;
            this.nestedCell3.StylePriority.UseFont = false;
            this.nestedCell3.StylePriority.UsePadding = false;
            this.nestedCell3.StylePriority.UseTextAlignment = false;
            this.nestedCell3.Text = "Значение";
            this.nestedCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.nestedCell3.Weight = 1.2672417300871053D;
            // 
            // uM
            // 
            this.pageTableCell4.BackColor = System.Drawing.Color.Transparent;
            this.pageTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "text = [UnitMeasurement]")});
            this.pageTableCell4.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.pageTableCell4.Name = "uM";
            this.pageTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.pageTableCell4.StylePriority.UseBackColor = false;
            this.pageTableCell4.StylePriority.UseFont = false;
            this.pageTableCell4.StylePriority.UsePadding = false;
            this.pageTableCell4.StylePriority.UseTextAlignment = false;
            this.pageTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageTableCell4.Weight = 0.25766061366289517D;
            // 
            // Comment1
            // 
            this.subBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextFooter,
            this.richTextSub1,
            this.richTextSub2});
            this.subBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[CommentTest0] != null or [CommentTest1] != null or [CommentTest2] != null")});
            this.subBand.HeightF = 18.08332F;
            this.subBand.Name = "Comment1";
            // 
            // richTextTest1
            // 
            this.richTextFooter.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "RtfText", "[CommentTest1]")});
            this.richTextFooter.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextFooter.LocationFloat = new DevExpress.Utils.PointFloat(530.6667F, 0F);
            this.richTextFooter.Name = "richTextTest1";
            this.richTextFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextFooter.SerializableRtfString = resources.GetString("tbValue1.SerializableRtfString");
            this.richTextFooter.SizeF = new System.Drawing.SizeF(265.3329F, 18.08332F);
            this.richTextFooter.StylePriority.UseFont = false;
            // 
            // richTextTest2
            // 
            this.richTextSub1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "RtfText", "[CommentTest2]")});
            this.richTextSub1.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextSub1.LocationFloat = new DevExpress.Utils.PointFloat(265.3334F, 0F);
            this.richTextSub1.Name = "richTextTest2";
            this.richTextSub1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextSub1.SerializableRtfString = resources.GetString("tbValue2.SerializableRtfString");
            this.richTextSub1.SizeF = new System.Drawing.SizeF(265.3332F, 18.08332F);
            this.richTextSub1.StylePriority.UseFont = false;
            // 
            // richTextTest0
            // 
            this.richTextSub2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "RtfText", "[CommentTest0]")});
            this.richTextSub2.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextSub2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richTextSub2.Name = "richTextTest0";
            this.richTextSub2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextSub2.SerializableRtfString = resources.GetString("tbValue0.SerializableRtfString");
            this.richTextSub2.SizeF = new System.Drawing.SizeF(265.3333F, 18.08332F);
            this.richTextSub2.StylePriority.UseFont = false;
            // 
            // GroupHeader3
            // 
            this.nestedGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.nestedGroupTable});
            this.nestedGroupHeader.HeightF = 25F;
            this.nestedGroupHeader.Name = "GroupHeader3";
            this.nestedGroupHeader.RepeatEveryPage = true;
            // 
            // xrTable12
            // 
            this.nestedGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 0F);
            this.nestedGroupTable.Name = "xrTable12";
            this.nestedGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.nestedGroupRow});
            this.nestedGroupTable.SizeF = new System.Drawing.SizeF(795.9993F, 25F);
            // 
            // xrTableRow10
            // 
            this.nestedGroupRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.nestedGroupCell1,
            this.nestedGroupCell2,
            this.nestedGroupCell3,
            this.pageTableCell5});
            this.nestedGroupRow.Name = "xrTableRow10";
            this.nestedGroupRow.Weight = 1D;
            // 
            // xrTableCell39
            // 
            this.nestedGroupCell1.BackColor = System.Drawing.Color.Transparent;
            this.nestedGroupCell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.nestedGroupCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.nestedGroupCell1.Name = "xrTableCell39";
            this.nestedGroupCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.nestedGroupCell1.StylePriority.UseBackColor = false;
            this.nestedGroupCell1.StylePriority.UseBorders = false;
            this.nestedGroupCell1.StylePriority.UseFont = false;
            this.nestedGroupCell1.StylePriority.UsePadding = false;
            this.nestedGroupCell1.StylePriority.UseTextAlignment = false;
            this.nestedGroupCell1.Text = "Тест";
            this.nestedGroupCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.nestedGroupCell1.Weight = 1.3333326176775764D;
            // 
            // xrTableCell44
            // 
            this.nestedGroupCell2.BackColor = System.Drawing.Color.Transparent;
            this.nestedGroupCell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.nestedGroupCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.nestedGroupCell2.Name = "xrTableCell44";
            this.nestedGroupCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.nestedGroupCell2.StylePriority.UseBackColor = false;
            this.nestedGroupCell2.StylePriority.UseBorders = false;
            this.nestedGroupCell2.StylePriority.UseFont = false;
            this.nestedGroupCell2.StylePriority.UsePadding = false;
            this.nestedGroupCell2.StylePriority.UseTextAlignment = false;
            this.nestedGroupCell2.Text = "Результат";
            this.nestedGroupCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.nestedGroupCell2.Weight = 1.3333344491693406D;
            // 
            // xrTableCell45
            // 
            this.nestedGroupCell3.BackColor = System.Drawing.Color.Transparent;
            this.nestedGroupCell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.nestedGroupCell3.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.nestedGroupCell3.Name = "xrTableCell45";
            this.nestedGroupCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.nestedGroupCell3.StylePriority.UseBackColor = false;
            this.nestedGroupCell3.StylePriority.UseBorders = false;
            this.nestedGroupCell3.StylePriority.UseFont = false;
            this.nestedGroupCell3.StylePriority.UsePadding = false;
            this.nestedGroupCell3.StylePriority.UseTextAlignment = false;
            this.nestedGroupCell3.Text = "Норма";
            this.nestedGroupCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.nestedGroupCell3.Weight = 1.1080418220314865D;
            // 
            // xrTableCell50
            // 
            this.pageTableCell5.BackColor = System.Drawing.Color.Transparent;
            this.pageTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.pageTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[DateReadyText] != null"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "text=\'\'+[UnitMeasurement]")});
            this.pageTableCell5.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.pageTableCell5.Name = "xrTableCell50";
            this.pageTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.pageTableCell5.StylePriority.UseBackColor = false;
            this.pageTableCell5.StylePriority.UseBorders = false;
            this.pageTableCell5.StylePriority.UseFont = false;
            this.pageTableCell5.StylePriority.UsePadding = false;
            this.pageTableCell5.StylePriority.UseTextAlignment = false;
            this.pageTableCell5.Text = "Результат,Ед.изм";
            this.pageTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageTableCell5.Weight = 0.22529111112159628D;
            // 
            // xtraReport1
            // 
            this.orderDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Order.OrderResultDTO);
            this.orderDataSource.Name = "xtraReport1";
            // 
            // TableFooter
            // 
            this.nestedGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerTable});
            this.nestedGroupFooter.HeightF = 77.08334F;
            this.nestedGroupFooter.Name = "TableFooter";
            // 
            // xrTable17
            // 
            this.footerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.footerTable.Name = "xrTable17";
            this.footerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.footerTableRow,
            this.footerTableSecondRow,
            this.footerTableThirdRow});
            this.footerTable.SizeF = new System.Drawing.SizeF(795.9999F, 75.00002F);
            // 
            // xrTableRow14
            // 
            this.footerTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerTableCell1,
            this.footerTableCell2,
            this.footerTableCell3});
            this.footerTableRow.Name = "xrTableRow14";
            this.footerTableRow.Weight = 1D;
            // 
            // xrTableCell51
            // 
            this.footerTableCell1.BackColor = System.Drawing.Color.Transparent;
            this.footerTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.footerTableCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerTableCell1.Name = "xrTableCell51";
            this.footerTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.footerTableCell1.StylePriority.UseBackColor = false;
            this.footerTableCell1.StylePriority.UseBorders = false;
            this.footerTableCell1.StylePriority.UseFont = false;
            this.footerTableCell1.StylePriority.UsePadding = false;
            this.footerTableCell1.StylePriority.UseTextAlignment = false;
            this.footerTableCell1.Text = "Исследователь";
            this.footerTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerTableCell1.Weight = 1.394682288193023D;
            // 
            // xrTableCell60
            // 
            this.footerTableCell2.BackColor = System.Drawing.Color.Transparent;
            this.footerTableCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerTableCell2.Name = "xrTableCell60";
            this.footerTableCell2.StylePriority.UseBackColor = false;
            this.footerTableCell2.StylePriority.UseFont = false;
            this.footerTableCell2.StylePriority.UseTextAlignment = false;
            this.footerTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerTableCell2.Weight = 0.07460333659927712D;
            // 
            // xrTableCell61
            // 
            this.footerTableCell3.BackColor = System.Drawing.Color.Transparent;
            this.footerTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.footerTableCell3.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerTableCell3.Name = "xrTableCell61";
            this.footerTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.footerTableCell3.StylePriority.UseBackColor = false;
            this.footerTableCell3.StylePriority.UseBorders = false;
            this.footerTableCell3.StylePriority.UseFont = false;
            this.footerTableCell3.StylePriority.UsePadding = false;
            this.footerTableCell3.StylePriority.UseTextAlignment = false;
            this.footerTableCell3.Text = "Администратор";
            this.footerTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerTableCell3.Weight = 1.5307143752076997D;
            // 
            // xrTableRow16
            // 
            this.footerTableSecondRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerTableSecondCell});
            this.footerTableSecondRow.Name = "xrTableRow16";
            this.footerTableSecondRow.Weight = 1D;
            // 
            // xrTableCell59
            // 
            this.footerTableSecondCell.BackColor = System.Drawing.Color.Transparent;
            this.footerTableSecondCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextTop,
            this.richTextBottom});
            this.footerTableSecondCell.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerTableSecondCell.Name = "xrTableCell59";
            this.footerTableSecondCell.StylePriority.UseBackColor = false;
            this.footerTableSecondCell.StylePriority.UseFont = false;
            this.footerTableSecondCell.StylePriority.UseTextAlignment = false;
            this.footerTableSecondCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerTableSecondCell.Weight = 3D;
            // 
            // xrRichText5
            // 
            this.richTextTop.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "RtfText", "[FioAdministrator]")});
            this.richTextTop.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextTop.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 2.000038F);
            this.richTextTop.Name = "xrRichText5";
            this.richTextTop.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.richTextTop.SerializableRtfString = resources.GetString("xrRichText5.SerializableRtfString");
            this.richTextTop.SizeF = new System.Drawing.SizeF(406.1495F, 23F);
            this.richTextTop.StylePriority.UseFont = false;
            // 
            // xrRichText3
            // 
            this.richTextBottom.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "RtfText", "[FioDepartment]")});
            this.richTextBottom.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.richTextBottom.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richTextBottom.Name = "xrRichText3";
            this.richTextBottom.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextBottom.SerializableRtfString = resources.GetString("xrRichText3.SerializableRtfString");
            this.richTextBottom.SizeF = new System.Drawing.SizeF(370.0556F, 22.99999F);
            this.richTextBottom.StylePriority.UseFont = false;
            // 
            // xrTableRow17
            // 
            this.footerTableThirdRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.footerTableThirdCell1,
            this.footerTableThirdCell2,
            this.footerTableThirdCell3});
            this.footerTableThirdRow.Name = "xrTableRow17";
            this.footerTableThirdRow.Weight = 1D;
            // 
            // xrTableCell62
            // 
            this.footerTableThirdCell1.BackColor = System.Drawing.Color.Transparent;
            this.footerTableThirdCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.footerTableThirdCell1.Name = "xrTableCell62";
            this.footerTableThirdCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.footerTableThirdCell1.StylePriority.UseBackColor = false;
            this.footerTableThirdCell1.StylePriority.UseFont = false;
            this.footerTableThirdCell1.StylePriority.UsePadding = false;
            this.footerTableThirdCell1.StylePriority.UseTextAlignment = false;
            this.footerTableThirdCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerTableThirdCell1.Weight = 1.394682288193023D;
            // 
            // xrTableCell63
            // 
            this.footerTableThirdCell2.BackColor = System.Drawing.Color.Transparent;
            this.footerTableThirdCell2.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerTableThirdCell2.Name = "xrTableCell63";
            this.footerTableThirdCell2.StylePriority.UseBackColor = false;
            this.footerTableThirdCell2.StylePriority.UseFont = false;
            this.footerTableThirdCell2.StylePriority.UseTextAlignment = false;
            this.footerTableThirdCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerTableThirdCell2.Weight = 0.07460333659927712D;
            // 
            // xrTableCell64
            // 
            this.footerTableThirdCell3.BackColor = System.Drawing.Color.Transparent;
            this.footerTableThirdCell3.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.footerTableThirdCell3.Name = "xrTableCell64";
            this.footerTableThirdCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.footerTableThirdCell3.StylePriority.UseBackColor = false;
            this.footerTableThirdCell3.StylePriority.UseFont = false;
            this.footerTableThirdCell3.StylePriority.UsePadding = false;
            this.footerTableThirdCell3.StylePriority.UseTextAlignment = false;
            this.footerTableThirdCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.footerTableThirdCell3.Weight = 1.5307143752076997D;
            // 
            // reportParameter2
            // 
            this.reportParameter2.Description = "АдресОтделениеЛаб";
            this.reportParameter2.Name = "АдресОтделениеЛаб";
            // 
            // reportParameter3
            // 
            this.reportParameter3.Description = "Город";
            this.reportParameter3.Name = "Город";
            // 
            // calculatedField1
            // 
            this.calculatedField.DataMember = "Order.Service";
            this.calculatedField.Expression = "[Order.Service][ResultTest] is not null or [Order.Service][NameDeviation] is not " +
    "null or [Order.Service][ConclusionTest] is not null";
            this.calculatedField.Name = "calculatedField1";
            // 
            // reportParameter5
            // 
            this.reportParameter5.Description = "DefaultTrackingNumber";
            this.reportParameter5.Name = "DefaultTrackingNumber";
            this.reportParameter5.ValueInfo = "12";
            this.reportParameter5.Visible = false;
            // 
            // bn_DateOfBirth
            // 
            this.footerLabel3.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.footerLabel3.ForeColor = System.Drawing.Color.Black;
            this.footerLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 100.4583F);
            this.footerLabel3.Name = "bn_DateOfBirth";
            this.footerLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel3.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.footerLabel3.StylePriority.UseFont = false;
            this.footerLabel3.StylePriority.UseForeColor = false;
            this.footerLabel3.StylePriority.UseTextAlignment = false;
            this.footerLabel3.Text = "Дата рождения";
            this.footerLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bn_FullNamePatient
            // 
            this.footerLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Сообщение]")});
            this.footerLabel4.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.footerLabel4.ForeColor = System.Drawing.Color.Black;
            this.footerLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 85.25003F);
            this.footerLabel4.Name = "bn_FullNamePatient";
            this.footerLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel4.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.footerLabel4.StylePriority.UseFont = false;
            this.footerLabel4.StylePriority.UseForeColor = false;
            this.footerLabel4.StylePriority.UseTextAlignment = false;
            this.footerLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bn_FullNamePatientBig
            // 
            this.footerLabel5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Текст] + \' - \' + [СотрудникИнициалы]")});
            this.footerLabel5.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 32.25006F);
            this.footerLabel5.Multiline = true;
            this.footerLabel5.Name = "bn_FullNamePatientBig";
            this.footerLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel5.SizeF = new System.Drawing.SizeF(527.514F, 52.16666F);
            this.footerLabel5.StylePriority.UseFont = false;
            this.footerLabel5.StylePriority.UseTextAlignment = false;
            this.footerLabel5.Text = "bn_FullNamePatientBig";
            this.footerLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // FaxOrderDetailReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.orderGroupHeader,
            this.itemGroupHeader,
            this.detailReportBand,
            this.nestedGroupFooter});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.orderDataSource});
            this.DataSource = this.orderDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(25F, 29F, 114F, 81F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.reportParameter1,
            this.reportParameter2,
            this.reportParameter3,
            this.reportParameter4,
            this.reportParameter5});
            this.Version = "19.1";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.BindSubreportData);
            this.AfterPrint += new System.EventHandler(this.ApplyWatermarks);
            ((System.ComponentModel.ISupportInitialize)(this.pageTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shippingTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nestedTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextSub1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextSub2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nestedGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
