/*
 * Builds the per-diem invoice report layout: a page header, a grouped invoice header, and two
 * detail reports bound to a TransactionPerdiemAdvancedDTO object data source, with text looked up
 * by number.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using System.Data;
using DevExpress.DataAccess.ObjectBinding;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public partial class InvoicePerDiemAdvanced : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Control properties are set only between the BeginInit and EndInit calls, so each table
        /// and the data source applies its settings together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePerDiemAdvanced));
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.labelTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSubtitle = new DevExpress.XtraReports.UI.XRLabel();
            this.logoPathParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.logoPicture = new DevExpress.XtraReports.UI.XRPictureBox();
            this.labelNotes = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageInfoNumber = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageInfoDate = new DevExpress.XtraReports.UI.XRPageInfo();
            this.labelPageTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.dateFormatParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.invoiceIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.companyNameParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderInvoice = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.labelNotesTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.tableSummary = new DevExpress.XtraReports.UI.XRTable();
            this.rowSummary = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSummaryLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowItemTotals = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellItemTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableItems = new DevExpress.XtraReports.UI.XRTable();
            this.rowItem = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellItemDescription = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureItemIcon = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeItemLine = new DevExpress.XtraReports.UI.XRShape();
            this.cellItemQuantity = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureQuantity = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeQuantity = new DevExpress.XtraReports.UI.XRShape();
            this.cellItemRate = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureRate = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeRate = new DevExpress.XtraReports.UI.XRShape();
            this.cellItemAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureAmount = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shapeAmount = new DevExpress.XtraReports.UI.XRShape();
            this.rowTaxHeader = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTaxLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTaxValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowTaxTotal = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTaxTotalLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTaxTotalValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowFooter = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellFooterLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellFooterValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.labelFooterRight = new DevExpress.XtraReports.UI.XRLabel();
            this.labelFooterLeft = new DevExpress.XtraReports.UI.XRLabel();
            this.barcode = new DevExpress.XtraReports.UI.XRBarCode();
            this.endDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.startDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.amountField = new DevExpress.XtraReports.UI.CalculatedField();
            this.pageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.richTextNotes = new DevExpress.XtraReports.UI.XRRichText();
            this.tableHeader = new DevExpress.XtraReports.UI.XRTable();
            this.rowHeader = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellHeaderNumber = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeaderDescription = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeaderAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowHeaderSecond = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellHeaderDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeaderReference = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeaderStatus = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowHeaderThird = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellHeaderNote = new DevExpress.XtraReports.UI.XRTableCell();
            this.controlStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.reportTitleParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.detailField = new DevExpress.XtraReports.UI.CalculatedField();
            this.detailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailBandInvoice = new DevExpress.XtraReports.UI.DetailBand();
            this.tableLinesSummary = new DevExpress.XtraReports.UI.XRTable();
            this.rowLinesSummary = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellSummaryTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryTax = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryDiscount = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSummaryNet = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupHeaderLines = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tableLines = new DevExpress.XtraReports.UI.XRTable();
            this.rowLines = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellLinesHeader = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowLinesSecond = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellLinesDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellLinesReference = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellLinesDescription = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellLinesAmount = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterLines = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelLinesFooter = new DevExpress.XtraReports.UI.XRLabel();
            this.detailReportSecond = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailBandSecond = new DevExpress.XtraReports.UI.DetailBand();
            this.labelTotalsB = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondA = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondB = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondC = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondD = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondE = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondF = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondG = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondH = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFooterSecond = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelThirdB = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondI = new DevExpress.XtraReports.UI.XRLabel();
            this.groupHeaderSecond = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupHeaderThird = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupFooterThird = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelThirdA = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSecondJ = new DevExpress.XtraReports.UI.XRLabel();
            this.secondAmountField = new DevExpress.XtraReports.UI.CalculatedField();
            this.thirdAmountField = new DevExpress.XtraReports.UI.CalculatedField();
            this.labelThirdC = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFooterFourth = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.labelSourceA = new DevExpress.XtraReports.UI.XRLabel();
            this.labelSourceB = new DevExpress.XtraReports.UI.XRLabel();
            this.labelTotalsA = new DevExpress.XtraReports.UI.XRLabel();
            this.groupHeaderFourth = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tableTotals = new DevExpress.XtraReports.UI.XRTable();
            this.rowTotals = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTotalsA = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalsB = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalsC = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalsD = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalsE = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalsF = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotalsG = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupHeaderFifth = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupHeaderSixth = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupHeaderSeventh = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.fourthAmountField = new DevExpress.XtraReports.UI.CalculatedField();
            this.labelFooterNote = new DevExpress.XtraReports.UI.XRLabel();
            this.dataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tableSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLinesSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.Expanded = false;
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
            // labelTitle
            // 
            this.labelTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.labelTitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelTitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelTitle.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 81.36108F);
            this.labelTitle.Name = StringLookup.Get(5941);
            this.labelTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelTitle.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.labelTitle.StylePriority.UseFont = false;
            this.labelTitle.StylePriority.UseForeColor = false;
            this.labelTitle.StylePriority.UseTextAlignment = false;
            this.labelTitle.Text = StringLookup.Get(5960);
            this.labelTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.labelSubtitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelSubtitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 69.3611F);
            this.labelSubtitle.Name = StringLookup.Get(6107);
            this.labelSubtitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSubtitle.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.labelSubtitle.StylePriority.UseFont = false;
            this.labelSubtitle.StylePriority.UseForeColor = false;
            this.labelSubtitle.StylePriority.UseTextAlignment = false;
            this.labelSubtitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // logoPathParameter
            // 
            this.logoPathParameter.Description = StringLookup.Get(2347);
            this.logoPathParameter.Name = StringLookup.Get(2347);
            // 
            // logoPicture
            // 
            this.logoPicture.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPicture.LocationFloat = new DevExpress.Utils.PointFloat(11F, 19.31946F);
            this.logoPicture.Name = StringLookup.Get(6126);
            this.logoPicture.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPicture.StylePriority.UseBorders = false;
            // 
            // labelNotes
            // 
            this.labelNotes.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
            this.labelNotes.LocationFloat = new DevExpress.Utils.PointFloat(471.0534F, 36.31948F);
            this.labelNotes.Name = StringLookup.Get(6314);
            this.labelNotes.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelNotes.SizeF = new System.Drawing.SizeF(138.1165F, 31.99999F);
            this.labelNotes.StylePriority.UseFont = false;
            this.labelNotes.StylePriority.UseTextAlignment = false;
            this.labelNotes.Text = StringLookup.Get(31986);
            this.labelNotes.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.labelNotes.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.OnPageHeaderPrinting);
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageInfoNumber,
            this.pageInfoDate,
            this.labelPageTitle});
            this.bottomMarginBand.HeightF = 59F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoNumber
            // 
            this.pageInfoNumber.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoNumber.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageInfoNumber.Name = StringLookup.Get(6405);
            this.pageInfoNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoNumber.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageInfoNumber.StylePriority.UseFont = false;
            this.pageInfoNumber.StylePriority.UseTextAlignment = false;
            this.pageInfoNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfoNumber.TextFormatString = StringLookup.Get(6428);
            // 
            // pageInfoDate
            // 
            this.pageInfoDate.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoDate.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageInfoDate.Name = StringLookup.Get(6459);
            this.pageInfoDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfoDate.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageInfoDate.StylePriority.UseFont = false;
            this.pageInfoDate.StylePriority.UseTextAlignment = false;
            this.pageInfoDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoDate.TextFormatString = StringLookup.Get(6482);
            // 
            // labelPageTitle
            // 
            this.labelPageTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.labelPageTitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
            this.labelPageTitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelPageTitle.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.labelPageTitle.Name = StringLookup.Get(6572);
            this.labelPageTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPageTitle.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.labelPageTitle.StylePriority.UseBackColor = false;
            this.labelPageTitle.StylePriority.UseFont = false;
            this.labelPageTitle.StylePriority.UseForeColor = false;
            this.labelPageTitle.StylePriority.UseTextAlignment = false;
            this.labelPageTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // dateFormatParameter
            // 
            this.dateFormatParameter.Description = StringLookup.Get(2380);
            this.dateFormatParameter.Name = StringLookup.Get(2380);
            // 
            // invoiceIdParameter
            // 
            this.invoiceIdParameter.Description = StringLookup.Get(2373);
            this.invoiceIdParameter.Name = StringLookup.Get(2373);
            // 
            // companyNameParameter
            // 
            this.companyNameParameter.Description = StringLookup.Get(2362);
            this.companyNameParameter.Name = StringLookup.Get(2362);
            // 
            // groupHeaderInvoice
            // 
            this.groupHeaderInvoice.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelFooterNote,
            this.labelNotesTitle,
            this.tableSummary,
            this.labelFooterRight,
            this.labelFooterLeft});
            this.groupHeaderInvoice.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderInvoice.HeightF = 157.3613F;
            this.groupHeaderInvoice.Level = 3;
            this.groupHeaderInvoice.Name = StringLookup.Get(19675);
            this.groupHeaderInvoice.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.groupHeaderInvoice.RepeatEveryPage = true;
            // 
            // labelNotesTitle
            // 
            this.labelNotesTitle.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28044))});
            this.labelNotesTitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelNotesTitle.LocationFloat = new DevExpress.Utils.PointFloat(30.16766F, 56.66667F);
            this.labelNotesTitle.Name = StringLookup.Get(6778);
            this.labelNotesTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelNotesTitle.SizeF = new System.Drawing.SizeF(316.3195F, 15.66661F);
            this.labelNotesTitle.StylePriority.UseFont = false;
            this.labelNotesTitle.Text = StringLookup.Get(6710);
            // 
            // tableSummary
            // 
            this.tableSummary.BorderColor = System.Drawing.Color.Silver;
            this.tableSummary.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.tableSummary.BorderWidth = 0.5F;
            this.tableSummary.LocationFloat = new DevExpress.Utils.PointFloat(426.4242F, 0F);
            this.tableSummary.Name = StringLookup.Get(7650);
            this.tableSummary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowSummary,
            this.rowItemTotals,
            this.rowTaxHeader,
            this.rowTaxTotal,
            this.rowFooter});
            this.tableSummary.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.tableSummary.StylePriority.UseBorderColor = false;
            this.tableSummary.StylePriority.UseBorders = false;
            this.tableSummary.StylePriority.UseBorderWidth = false;
            // 
            // rowSummary
            // 
            this.rowSummary.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSummaryLabel});
            this.rowSummary.Name = StringLookup.Get(7667);
            this.rowSummary.Weight = 0.6575344218122801D;
            // 
            // cellSummaryLabel
            // 
            this.cellSummaryLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.cellSummaryLabel.Name = StringLookup.Get(7690);
            this.cellSummaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellSummaryLabel.StylePriority.UseFont = false;
            this.cellSummaryLabel.StylePriority.UsePadding = false;
            this.cellSummaryLabel.StylePriority.UseTextAlignment = false;
            this.cellSummaryLabel.Text = StringLookup.Get(20539);
            this.cellSummaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellSummaryLabel.Weight = 2D;
            // 
            // rowItemTotals
            // 
            this.rowItemTotals.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellItemTotal});
            this.rowItemTotals.Name = StringLookup.Get(12364);
            this.rowItemTotals.Weight = 1.4273971266929495D;
            // 
            // cellItemTotal
            // 
            this.cellItemTotal.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableItems});
            this.cellItemTotal.Name = StringLookup.Get(7762);
            this.cellItemTotal.Weight = 2D;
            // 
            // tableItems
            // 
            this.tableItems.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.tableItems.Name = StringLookup.Get(17839);
            this.tableItems.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowItem});
            this.tableItems.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // rowItem
            // 
            this.rowItem.BorderColor = System.Drawing.Color.Transparent;
            this.rowItem.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellItemDescription,
            this.cellItemQuantity,
            this.cellItemRate,
            this.cellItemAmount});
            this.rowItem.Name = StringLookup.Get(18200);
            this.rowItem.StylePriority.UseBorderColor = false;
            this.rowItem.Weight = 1.546666023763119D;
            // 
            // cellItemDescription
            // 
            this.cellItemDescription.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureItemIcon,
            this.shapeItemLine});
            this.cellItemDescription.Name = StringLookup.Get(7724);
            this.cellItemDescription.Weight = 1D;
            // 
            // pictureItemIcon
            // 
            this.pictureItemIcon.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(20627)));
            this.pictureItemIcon.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.pictureItemIcon.Name = StringLookup.Get(20678);
            this.pictureItemIcon.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureItemIcon.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeItemLine
            // 
            this.shapeItemLine.BorderWidth = 1F;
            this.shapeItemLine.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.shapeItemLine.Name = StringLookup.Get(17337);
            this.shapeItemLine.Shape = shapeRectangle1;
            this.shapeItemLine.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeItemLine.StylePriority.UseBorderWidth = false;
            // 
            // cellItemQuantity
            // 
            this.cellItemQuantity.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureQuantity,
            this.shapeQuantity});
            this.cellItemQuantity.Name = StringLookup.Get(7796);
            this.cellItemQuantity.Weight = 1D;
            // 
            // pictureQuantity
            // 
            this.pictureQuantity.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27543)));
            this.pictureQuantity.LocationFloat = new DevExpress.Utils.PointFloat(9.999969F, 5.333324F);
            this.pictureQuantity.Name = StringLookup.Get(27594);
            this.pictureQuantity.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureQuantity.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeQuantity
            // 
            this.shapeQuantity.BorderWidth = 1F;
            this.shapeQuantity.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.shapeQuantity.Name = StringLookup.Get(16876);
            this.shapeQuantity.Shape = shapeRectangle2;
            this.shapeQuantity.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeQuantity.StylePriority.UseBorderWidth = false;
            // 
            // cellItemRate
            // 
            this.cellItemRate.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureRate,
            this.shapeRate});
            this.cellItemRate.Name = StringLookup.Get(17487);
            this.cellItemRate.Weight = 1D;
            // 
            // pictureRate
            // 
            this.pictureRate.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27621)));
            this.pictureRate.LocationFloat = new DevExpress.Utils.PointFloat(6.389872F, 5.333324F);
            this.pictureRate.Name = StringLookup.Get(27672);
            this.pictureRate.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureRate.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeRate
            // 
            this.shapeRate.BorderWidth = 1F;
            this.shapeRate.LocationFloat = new DevExpress.Utils.PointFloat(60.4407F, 11.99999F);
            this.shapeRate.Name = StringLookup.Get(16848);
            this.shapeRate.Shape = shapeRectangle3;
            this.shapeRate.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeRate.StylePriority.UseBorderWidth = false;
            // 
            // cellItemAmount
            // 
            this.cellItemAmount.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureAmount,
            this.shapeAmount});
            this.cellItemAmount.Name = StringLookup.Get(17545);
            this.cellItemAmount.Weight = 0.9852605256781558D;
            // 
            // pictureAmount
            // 
            this.pictureAmount.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(StringLookup.Get(20620), resources.GetString(StringLookup.Get(27699)));
            this.pictureAmount.LocationFloat = new DevExpress.Utils.PointFloat(9.999911F, 5.333324F);
            this.pictureAmount.Name = StringLookup.Get(27750);
            this.pictureAmount.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureAmount.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shapeAmount
            // 
            this.shapeAmount.BorderWidth = 1F;
            this.shapeAmount.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.shapeAmount.Name = StringLookup.Get(16831);
            this.shapeAmount.Shape = shapeRectangle4;
            this.shapeAmount.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shapeAmount.StylePriority.UseBorderWidth = false;
            // 
            // rowTaxHeader
            // 
            this.rowTaxHeader.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTaxLabel,
            this.cellTaxValue});
            this.rowTaxHeader.Name = StringLookup.Get(12069);
            this.rowTaxHeader.Weight = 0.9493143069913844D;
            // 
            // cellTaxLabel
            // 
            this.cellTaxLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.cellTaxLabel.Name = StringLookup.Get(17129);
            this.cellTaxLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellTaxLabel.StylePriority.UseFont = false;
            this.cellTaxLabel.StylePriority.UsePadding = false;
            this.cellTaxLabel.Text = StringLookup.Get(20939);
            this.cellTaxLabel.Weight = 1D;
            // 
            // cellTaxValue
            // 
            this.cellTaxValue.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.cellTaxValue.Name = StringLookup.Get(17209);
            this.cellTaxValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellTaxValue.StylePriority.UseFont = false;
            this.cellTaxValue.StylePriority.UsePadding = false;
            this.cellTaxValue.Text = StringLookup.Get(20962);
            this.cellTaxValue.Weight = 1D;
            // 
            // rowTaxTotal
            // 
            this.rowTaxTotal.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTaxTotalLabel,
            this.cellTaxTotalValue});
            this.rowTaxTotal.Name = StringLookup.Get(20991);
            this.rowTaxTotal.Weight = 0.9771696386933757D;
            // 
            // cellTaxTotalLabel
            // 
            this.cellTaxTotalLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.cellTaxTotalLabel.Name = StringLookup.Get(17354);
            this.cellTaxTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellTaxTotalLabel.StylePriority.UseFont = false;
            this.cellTaxTotalLabel.StylePriority.UsePadding = false;
            this.cellTaxTotalLabel.Text = StringLookup.Get(21016);
            this.cellTaxTotalLabel.Weight = 1D;
            // 
            // cellTaxTotalValue
            // 
            this.cellTaxTotalValue.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 6F);
            this.cellTaxTotalValue.Name = StringLookup.Get(17381);
            this.cellTaxTotalValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cellTaxTotalValue.StylePriority.UseFont = false;
            this.cellTaxTotalValue.StylePriority.UsePadding = false;
            this.cellTaxTotalValue.Text = StringLookup.Get(21035);
            this.cellTaxTotalValue.Weight = 1D;
            // 
            // rowFooter
            // 
            this.rowFooter.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellFooterLabel,
            this.cellFooterValue});
            this.rowFooter.Name = StringLookup.Get(21054);
            this.rowFooter.Weight = 0.9885845058100102D;
            // 
            // cellFooterLabel
            // 
            this.cellFooterLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellFooterLabel.Name = StringLookup.Get(17408);
            this.cellFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.cellFooterLabel.StylePriority.UseFont = false;
            this.cellFooterLabel.StylePriority.UsePadding = false;
            this.cellFooterLabel.StylePriority.UseTextAlignment = false;
            this.cellFooterLabel.Text = StringLookup.Get(21079);
            this.cellFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.cellFooterLabel.Weight = 1D;
            // 
            // cellFooterValue
            // 
            this.cellFooterValue.Name = StringLookup.Get(17435);
            this.cellFooterValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellFooterValue.StylePriority.UsePadding = false;
            this.cellFooterValue.Weight = 1D;
            // 
            // labelFooterRight
            // 
            this.labelFooterRight.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15616))});
            this.labelFooterRight.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelFooterRight.LocationFloat = new DevExpress.Utils.PointFloat(30.16766F, 41.00006F);
            this.labelFooterRight.Name = StringLookup.Get(6710);
            this.labelFooterRight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterRight.SizeF = new System.Drawing.SizeF(316.3195F, 15.66661F);
            this.labelFooterRight.StylePriority.UseFont = false;
            this.labelFooterRight.Text = StringLookup.Get(6710);
            // 
            // labelFooterLeft
            // 
            this.labelFooterLeft.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15566))});
            this.labelFooterLeft.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelFooterLeft.ForeColor = System.Drawing.Color.Black;
            this.labelFooterLeft.LocationFloat = new DevExpress.Utils.PointFloat(30.16766F, 18F);
            this.labelFooterLeft.Name = StringLookup.Get(7142);
            this.labelFooterLeft.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterLeft.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.labelFooterLeft.StylePriority.UseFont = false;
            this.labelFooterLeft.StylePriority.UseForeColor = false;
            this.labelFooterLeft.Text = StringLookup.Get(7142);
            // 
            // barcode
            // 
            this.barcode.AutoModule = true;
            this.barcode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
            this.barcode.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barcode.LocationFloat = new DevExpress.Utils.PointFloat(625.3196F, 3.069481F);
            this.barcode.Name = StringLookup.Get(19745);
            this.barcode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barcode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barcode.StylePriority.UseFont = false;
            this.barcode.StylePriority.UseTextAlignment = false;
            this.barcode.Symbology = code128Generator1;
            this.barcode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // endDateParameter
            // 
            this.endDateParameter.Name = StringLookup.Get(21539);
            // 
            // startDateParameter
            // 
            this.startDateParameter.Name = StringLookup.Get(21492);
            this.startDateParameter.Type = typeof(bool);
            this.startDateParameter.ValueInfo = StringLookup.Get(10051);
            // 
            // amountField
            // 
            this.amountField.DataMember = StringLookup.Get(14412);
            this.amountField.Expression = StringLookup.Get(27933);
            this.amountField.Name = StringLookup.Get(27966);
            // 
            // pageHeader
            // 
            this.pageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextNotes,
            this.tableHeader,
            this.barcode,
            this.labelNotes,
            this.labelTitle,
            this.labelSubtitle,
            this.logoPicture});
            this.pageHeader.HeightF = 140.8194F;
            this.pageHeader.Name = StringLookup.Get(13682);
            // 
            // richTextNotes
            // 
            this.richTextNotes.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.richTextNotes.LocationFloat = new DevExpress.Utils.PointFloat(406.2074F, 119.7778F);
            this.richTextNotes.Name = StringLookup.Get(11394);
            this.richTextNotes.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.richTextNotes.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.richTextNotes.StylePriority.UseBorderColor = false;
            this.richTextNotes.StylePriority.UseFont = false;
            // 
            // tableHeader
            // 
            this.tableHeader.LocationFloat = new DevExpress.Utils.PointFloat(475.3112F, 75.45831F);
            this.tableHeader.Name = StringLookup.Get(11692);
            this.tableHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowHeader,
            this.rowHeaderSecond,
            this.rowHeaderThird});
            this.tableHeader.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // rowHeader
            // 
            this.rowHeader.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellHeaderNumber,
            this.cellHeaderDescription,
            this.cellHeaderAmount});
            this.rowHeader.Name = StringLookup.Get(11855);
            this.rowHeader.Weight = 0.5416666030883789D;
            // 
            // cellHeaderNumber
            // 
            this.cellHeaderNumber.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.cellHeaderNumber.Name = StringLookup.Get(12451);
            this.cellHeaderNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderNumber.StylePriority.UseFont = false;
            this.cellHeaderNumber.StylePriority.UsePadding = false;
            this.cellHeaderNumber.StylePriority.UseTextAlignment = false;
            this.cellHeaderNumber.Text = StringLookup.Get(19766);
            this.cellHeaderNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellHeaderNumber.Weight = 1D;
            // 
            // cellHeaderDescription
            // 
            this.cellHeaderDescription.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.cellHeaderDescription.Name = StringLookup.Get(12632);
            this.cellHeaderDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderDescription.StylePriority.UseFont = false;
            this.cellHeaderDescription.StylePriority.UsePadding = false;
            this.cellHeaderDescription.StylePriority.UseTextAlignment = false;
            this.cellHeaderDescription.Text = StringLookup.Get(19789);
            this.cellHeaderDescription.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellHeaderDescription.Weight = 1D;
            // 
            // cellHeaderAmount
            // 
            this.cellHeaderAmount.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 6F);
            this.cellHeaderAmount.Name = StringLookup.Get(12129);
            this.cellHeaderAmount.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderAmount.StylePriority.UseFont = false;
            this.cellHeaderAmount.StylePriority.UsePadding = false;
            this.cellHeaderAmount.StylePriority.UseTextAlignment = false;
            this.cellHeaderAmount.Text = StringLookup.Get(19812);
            this.cellHeaderAmount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellHeaderAmount.Weight = 1D;
            // 
            // rowHeaderSecond
            // 
            this.rowHeaderSecond.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellHeaderDate,
            this.cellHeaderReference,
            this.cellHeaderStatus});
            this.rowHeaderSecond.Name = StringLookup.Get(11709);
            this.rowHeaderSecond.Weight = 0.6805554580688475D;
            // 
            // cellHeaderDate
            // 
            this.cellHeaderDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19831))});
            this.cellHeaderDate.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.cellHeaderDate.Name = StringLookup.Get(12156);
            this.cellHeaderDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderDate.StylePriority.UseFont = false;
            this.cellHeaderDate.StylePriority.UsePadding = false;
            this.cellHeaderDate.StylePriority.UseTextAlignment = false;
            this.cellHeaderDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.cellHeaderDate.Weight = 1D;
            // 
            // cellHeaderReference
            // 
            this.cellHeaderReference.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
            this.cellHeaderReference.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.cellHeaderReference.Name = StringLookup.Get(12337);
            this.cellHeaderReference.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderReference.StylePriority.UseFont = false;
            this.cellHeaderReference.StylePriority.UsePadding = false;
            this.cellHeaderReference.StylePriority.UseTextAlignment = false;
            xrSummary1.IgnoreNullValues = true;
            this.cellHeaderReference.Summary = xrSummary1;
            this.cellHeaderReference.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellHeaderReference.Weight = 1D;
            // 
            // cellHeaderStatus
            // 
            this.cellHeaderStatus.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(27168))});
            this.cellHeaderStatus.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.cellHeaderStatus.Name = StringLookup.Get(16586);
            this.cellHeaderStatus.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderStatus.StylePriority.UseFont = false;
            this.cellHeaderStatus.StylePriority.UsePadding = false;
            this.cellHeaderStatus.StylePriority.UseTextAlignment = false;
            this.cellHeaderStatus.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.cellHeaderStatus.Weight = 1D;
            this.cellHeaderStatus.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.AssignBandWatermark);
            // 
            // rowHeaderThird
            // 
            this.rowHeaderThird.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellHeaderNote});
            this.rowHeaderThird.Name = StringLookup.Get(12659);
            this.rowHeaderThird.Weight = 0.4305562591552736D;
            // 
            // cellHeaderNote
            // 
            this.cellHeaderNote.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 5F);
            this.cellHeaderNote.Name = StringLookup.Get(17102);
            this.cellHeaderNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cellHeaderNote.StylePriority.UseFont = false;
            this.cellHeaderNote.StylePriority.UsePadding = false;
            this.cellHeaderNote.StylePriority.UseTextAlignment = false;
            this.cellHeaderNote.Text = StringLookup.Get(19893);
            this.cellHeaderNote.Weight = 3D;
            // 
            // controlStyle
            // 
            this.controlStyle.Name = StringLookup.Get(10372);
            this.controlStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // reportTitleParameter
            // 
            this.reportTitleParameter.Description = StringLookup.Get(12954);
            this.reportTitleParameter.Name = StringLookup.Get(2387);
            this.reportTitleParameter.ValueInfo = StringLookup.Get(2899);
            this.reportTitleParameter.Visible = false;
            // 
            // detailField
            // 
            this.detailField.DataMember = StringLookup.Get(31883);
            this.detailField.Expression = StringLookup.Get(32001);
            this.detailField.Name = StringLookup.Get(15198);
            // 
            // detailReport
            // 
            this.detailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBandInvoice,
            this.groupHeaderLines,
            this.groupFooterLines});
            this.detailReport.DataMember = StringLookup.Get(14412);
            this.detailReport.DataSource = this.dataSource;
            this.detailReport.Level = 1;
            this.detailReport.Name = StringLookup.Get(25982);
            this.detailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // detailBandInvoice
            // 
            this.detailBandInvoice.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableLinesSummary});
            this.detailBandInvoice.HeightF = 25F;
            this.detailBandInvoice.KeepTogether = true;
            this.detailBandInvoice.Name = StringLookup.Get(26009);
            // 
            // tableLinesSummary
            // 
            this.tableLinesSummary.LocationFloat = new DevExpress.Utils.PointFloat(1.999976F, 0F);
            this.tableLinesSummary.Name = StringLookup.Get(19965);
            this.tableLinesSummary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowLinesSummary});
            this.tableLinesSummary.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // rowLinesSummary
            // 
            this.rowLinesSummary.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellSummaryTotal,
            this.cellSummaryTax,
            this.cellSummaryDiscount,
            this.cellSummaryNet});
            this.rowLinesSummary.Name = StringLookup.Get(15345);
            this.rowLinesSummary.Weight = 11.5D;
            // 
            // cellSummaryTotal
            // 
            this.cellSummaryTotal.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(32026))});
            this.cellSummaryTotal.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.cellSummaryTotal.Multiline = true;
            this.cellSummaryTotal.Name = StringLookup.Get(25669);
            this.cellSummaryTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.cellSummaryTotal.StylePriority.UseFont = false;
            this.cellSummaryTotal.Text = StringLookup.Get(25669);
            this.cellSummaryTotal.Weight = 0.2518891687657431D;
            // 
            // cellSummaryTax
            // 
            this.cellSummaryTax.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31830))});
            this.cellSummaryTax.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.cellSummaryTax.Multiline = true;
            this.cellSummaryTax.Name = StringLookup.Get(18225);
            this.cellSummaryTax.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.cellSummaryTax.StylePriority.UseFont = false;
            this.cellSummaryTax.Text = StringLookup.Get(18225);
            this.cellSummaryTax.Weight = 0.2518891687657431D;
            // 
            // cellSummaryDiscount
            // 
            this.cellSummaryDiscount.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(32057))});
            this.cellSummaryDiscount.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.cellSummaryDiscount.Multiline = true;
            this.cellSummaryDiscount.Name = StringLookup.Get(18512);
            this.cellSummaryDiscount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.cellSummaryDiscount.StylePriority.UseFont = false;
            this.cellSummaryDiscount.Text = StringLookup.Get(18512);
            this.cellSummaryDiscount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellSummaryDiscount.Weight = 0.2518891687657431D;
            // 
            // cellSummaryNet
            // 
            this.cellSummaryNet.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
            this.cellSummaryNet.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.cellSummaryNet.Multiline = true;
            this.cellSummaryNet.Name = StringLookup.Get(18431);
            this.cellSummaryNet.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.cellSummaryNet.StylePriority.UseFont = false;
            this.cellSummaryNet.Text = StringLookup.Get(18431);
            this.cellSummaryNet.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellSummaryNet.Weight = 0.2518891687657431D;
            // 
            // groupHeaderLines
            // 
            this.groupHeaderLines.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableLines});
            this.groupHeaderLines.HeightF = 52.63855F;
            this.groupHeaderLines.Name = StringLookup.Get(6897);
            // 
            // tableLines
            // 
            this.tableLines.BackColor = System.Drawing.Color.Gainsboro;
            this.tableLines.LocationFloat = new DevExpress.Utils.PointFloat(0.0001207987F, 0F);
            this.tableLines.Name = StringLookup.Get(11838);
            this.tableLines.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowLines,
            this.rowLinesSecond});
            this.tableLines.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.tableLines.StylePriority.UseBackColor = false;
            // 
            // rowLines
            // 
            this.rowLines.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellLinesHeader});
            this.rowLines.Name = StringLookup.Get(11501);
            this.rowLines.Weight = 11.5D;
            // 
            // cellLinesHeader
            // 
            this.cellLinesHeader.BackColor = System.Drawing.Color.Transparent;
            this.cellLinesHeader.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellLinesHeader.Name = StringLookup.Get(12719);
            this.cellLinesHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLinesHeader.StylePriority.UseBackColor = false;
            this.cellLinesHeader.StylePriority.UseFont = false;
            this.cellLinesHeader.StylePriority.UsePadding = false;
            this.cellLinesHeader.StylePriority.UseTextAlignment = false;
            this.cellLinesHeader.Text = StringLookup.Get(21329);
            this.cellLinesHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLinesHeader.Weight = 1.0075566750629723D;
            // 
            // rowLinesSecond
            // 
            this.rowLinesSecond.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellLinesDate,
            this.cellLinesReference,
            this.cellLinesDescription,
            this.cellLinesAmount});
            this.rowLinesSecond.Name = StringLookup.Get(18566);
            this.rowLinesSecond.Weight = 11.5D;
            // 
            // cellLinesDate
            // 
            this.cellLinesDate.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.cellLinesDate.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellLinesDate.Name = StringLookup.Get(12746);
            this.cellLinesDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLinesDate.StylePriority.UseBackColor = false;
            this.cellLinesDate.StylePriority.UseFont = false;
            this.cellLinesDate.StylePriority.UsePadding = false;
            this.cellLinesDate.StylePriority.UseTextAlignment = false;
            this.cellLinesDate.Text = StringLookup.Get(15246);
            this.cellLinesDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLinesDate.Weight = 0.2518891687657431D;
            // 
            // cellLinesReference
            // 
            this.cellLinesReference.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.cellLinesReference.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellLinesReference.Name = StringLookup.Get(12927);
            this.cellLinesReference.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLinesReference.StylePriority.UseBackColor = false;
            this.cellLinesReference.StylePriority.UseFont = false;
            this.cellLinesReference.StylePriority.UsePadding = false;
            this.cellLinesReference.StylePriority.UseTextAlignment = false;
            this.cellLinesReference.Text = StringLookup.Get(21366);
            this.cellLinesReference.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLinesReference.Weight = 0.2518891687657431D;
            // 
            // cellLinesDescription
            // 
            this.cellLinesDescription.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.cellLinesDescription.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellLinesDescription.Name = StringLookup.Get(12424);
            this.cellLinesDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLinesDescription.StylePriority.UseBackColor = false;
            this.cellLinesDescription.StylePriority.UseFont = false;
            this.cellLinesDescription.StylePriority.UsePadding = false;
            this.cellLinesDescription.StylePriority.UseTextAlignment = false;
            this.cellLinesDescription.Text = StringLookup.Get(21375);
            this.cellLinesDescription.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellLinesDescription.Weight = 0.2518891687657431D;
            // 
            // cellLinesAmount
            // 
            this.cellLinesAmount.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.cellLinesAmount.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellLinesAmount.Name = StringLookup.Get(19982);
            this.cellLinesAmount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellLinesAmount.StylePriority.UseBackColor = false;
            this.cellLinesAmount.StylePriority.UseFont = false;
            this.cellLinesAmount.StylePriority.UsePadding = false;
            this.cellLinesAmount.StylePriority.UseTextAlignment = false;
            this.cellLinesAmount.Text = StringLookup.Get(15317);
            this.cellLinesAmount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellLinesAmount.Weight = 0.2518891687657431D;
            // 
            // groupFooterLines
            // 
            this.groupFooterLines.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelLinesFooter});
            this.groupFooterLines.HeightF = 23.39813F;
            this.groupFooterLines.KeepTogether = true;
            this.groupFooterLines.Name = StringLookup.Get(25812);
            // 
            // labelLinesFooter
            // 
            this.labelLinesFooter.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelLinesFooter.LocationFloat = new DevExpress.Utils.PointFloat(431.5086F, 0F);
            this.labelLinesFooter.Name = StringLookup.Get(7414);
            this.labelLinesFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelLinesFooter.SizeF = new System.Drawing.SizeF(365.4914F, 23F);
            this.labelLinesFooter.StylePriority.UseFont = false;
            this.labelLinesFooter.StylePriority.UseTextAlignment = false;
            this.labelLinesFooter.Text = StringLookup.Get(21447);
            this.labelLinesFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // detailReportSecond
            // 
            this.detailReportSecond.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBandSecond,
            this.groupFooterSecond,
            this.groupHeaderSecond,
            this.groupHeaderThird,
            this.groupFooterThird,
            this.groupHeaderSeventh});
            this.detailReportSecond.DataMember = StringLookup.Get(32066);
            this.detailReportSecond.DataSource = this.dataSource;
            this.detailReportSecond.Level = 0;
            this.detailReportSecond.Name = StringLookup.Get(8227);
            this.detailReportSecond.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // detailBandSecond
            // 
            this.detailBandSecond.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelTotalsB,
            this.labelSecondA,
            this.labelSecondB,
            this.labelSecondC,
            this.labelSecondD,
            this.labelSecondE,
            this.labelSecondF,
            this.labelSecondG,
            this.labelSecondH});
            this.detailBandSecond.HeightF = 27.24584F;
            this.detailBandSecond.KeepTogether = true;
            this.detailBandSecond.Name = StringLookup.Get(8252);
            // 
            // labelTotalsB
            // 
            this.labelTotalsB.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10923))});
            this.labelTotalsB.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelTotalsB.LocationFloat = new DevExpress.Utils.PointFloat(113.8574F, 13.33332F);
            this.labelTotalsB.Multiline = true;
            this.labelTotalsB.Name = StringLookup.Get(32089);
            this.labelTotalsB.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelTotalsB.ProcessDuplicatesMode = DevExpress.XtraReports.UI.ProcessDuplicatesMode.Merge;
            this.labelTotalsB.SizeF = new System.Drawing.SizeF(143.4344F, 11.66667F);
            this.labelTotalsB.StylePriority.UseFont = false;
            this.labelTotalsB.StylePriority.UsePadding = false;
            this.labelTotalsB.StylePriority.UseTextAlignment = false;
            this.labelTotalsB.Text = StringLookup.Get(7830);
            this.labelTotalsB.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelSecondA
            // 
            this.labelSecondA.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20009))});
            this.labelSecondA.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSecondA.LocationFloat = new DevExpress.Utils.PointFloat(0.0001207987F, 13.33333F);
            this.labelSecondA.Multiline = true;
            this.labelSecondA.Name = StringLookup.Get(20487);
            this.labelSecondA.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondA.ProcessDuplicatesMode = DevExpress.XtraReports.UI.ProcessDuplicatesMode.Merge;
            this.labelSecondA.SizeF = new System.Drawing.SizeF(113.8571F, 11.66667F);
            this.labelSecondA.StylePriority.UseFont = false;
            this.labelSecondA.StylePriority.UsePadding = false;
            this.labelSecondA.StylePriority.UseTextAlignment = false;
            this.labelSecondA.Text = StringLookup.Get(7830);
            this.labelSecondA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelSecondB
            // 
            this.labelSecondB.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050))});
            this.labelSecondB.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSecondB.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labelSecondB.Name = StringLookup.Get(6822);
            this.labelSecondB.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondB.ProcessDuplicatesMode = DevExpress.XtraReports.UI.ProcessDuplicatesMode.Merge;
            this.labelSecondB.SizeF = new System.Drawing.SizeF(113.8571F, 13.33333F);
            this.labelSecondB.StylePriority.UseFont = false;
            this.labelSecondB.StylePriority.UsePadding = false;
            this.labelSecondB.StylePriority.UseTextAlignment = false;
            this.labelSecondB.Text = StringLookup.Get(7830);
            this.labelSecondB.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelSecondC
            // 
            this.labelSecondC.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
            this.labelSecondC.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSecondC.LocationFloat = new DevExpress.Utils.PointFloat(113.8571F, 0F);
            this.labelSecondC.Name = StringLookup.Get(7384);
            this.labelSecondC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondC.ProcessDuplicatesMode = DevExpress.XtraReports.UI.ProcessDuplicatesMode.Merge;
            this.labelSecondC.SizeF = new System.Drawing.SizeF(143.4347F, 13.33332F);
            this.labelSecondC.StylePriority.UseFont = false;
            this.labelSecondC.StylePriority.UsePadding = false;
            this.labelSecondC.StylePriority.UseTextAlignment = false;
            this.labelSecondC.Text = StringLookup.Get(7914);
            this.labelSecondC.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labelSecondD
            // 
            this.labelSecondD.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
            this.labelSecondD.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.labelSecondD.LocationFloat = new DevExpress.Utils.PointFloat(257.2921F, 0F);
            this.labelSecondD.Multiline = true;
            this.labelSecondD.Name = StringLookup.Get(7016);
            this.labelSecondD.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondD.SizeF = new System.Drawing.SizeF(84.27962F, 25F);
            this.labelSecondD.StylePriority.UseFont = false;
            this.labelSecondD.StylePriority.UsePadding = false;
            this.labelSecondD.StylePriority.UseTextAlignment = false;
            this.labelSecondD.Text = StringLookup.Get(7972);
            this.labelSecondD.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // labelSecondE
            // 
            this.labelSecondE.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
            this.labelSecondE.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.labelSecondE.LocationFloat = new DevExpress.Utils.PointFloat(341.5717F, 0F);
            this.labelSecondE.Multiline = true;
            this.labelSecondE.Name = StringLookup.Get(6654);
            this.labelSecondE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondE.SizeF = new System.Drawing.SizeF(207.6073F, 25F);
            this.labelSecondE.StylePriority.UseFont = false;
            this.labelSecondE.StylePriority.UsePadding = false;
            this.labelSecondE.StylePriority.UseTextAlignment = false;
            this.labelSecondE.Text = StringLookup.Get(8026);
            this.labelSecondE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelSecondF
            // 
            this.labelSecondF.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
            this.labelSecondF.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.labelSecondF.LocationFloat = new DevExpress.Utils.PointFloat(549.1792F, 0F);
            this.labelSecondF.Multiline = true;
            this.labelSecondF.Name = StringLookup.Get(7614);
            this.labelSecondF.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondF.SizeF = new System.Drawing.SizeF(65.07567F, 25F);
            this.labelSecondF.StylePriority.UseFont = false;
            this.labelSecondF.StylePriority.UsePadding = false;
            this.labelSecondF.StylePriority.UseTextAlignment = false;
            this.labelSecondF.Text = StringLookup.Get(8076);
            this.labelSecondF.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // labelSecondG
            // 
            this.labelSecondG.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
            this.labelSecondG.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.labelSecondG.LocationFloat = new DevExpress.Utils.PointFloat(614.2547F, 0F);
            this.labelSecondG.Multiline = true;
            this.labelSecondG.Name = StringLookup.Get(19142);
            this.labelSecondG.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondG.SizeF = new System.Drawing.SizeF(80.51422F, 25F);
            this.labelSecondG.StylePriority.UseFont = false;
            this.labelSecondG.StylePriority.UsePadding = false;
            this.labelSecondG.StylePriority.UseTextAlignment = false;
            this.labelSecondG.Text = StringLookup.Get(18485);
            this.labelSecondG.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelSecondH
            // 
            this.labelSecondH.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
            this.labelSecondH.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.labelSecondH.LocationFloat = new DevExpress.Utils.PointFloat(699.9887F, 0F);
            this.labelSecondH.Multiline = true;
            this.labelSecondH.Name = StringLookup.Get(27199);
            this.labelSecondH.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondH.SizeF = new System.Drawing.SizeF(99.01129F, 25F);
            this.labelSecondH.StylePriority.UseFont = false;
            this.labelSecondH.StylePriority.UsePadding = false;
            this.labelSecondH.StylePriority.UseTextAlignment = false;
            this.labelSecondH.Text = StringLookup.Get(18591);
            this.labelSecondH.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // groupFooterSecond
            // 
            this.groupFooterSecond.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelThirdB,
            this.labelSecondI});
            this.groupFooterSecond.HeightF = 23.33264F;
            this.groupFooterSecond.KeepTogether = true;
            this.groupFooterSecond.Level = 1;
            this.groupFooterSecond.Name = StringLookup.Get(32108);
            // 
            // labelThirdB
            // 
            this.labelThirdB.AutoWidth = true;
            this.labelThirdB.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31733))});
            this.labelThirdB.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelThirdB.LocationFloat = new DevExpress.Utils.PointFloat(744.6758F, 0F);
            this.labelThirdB.Name = StringLookup.Get(32143);
            this.labelThirdB.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelThirdB.SizeF = new System.Drawing.SizeF(54.32428F, 23F);
            this.labelThirdB.StylePriority.UseFont = false;
            this.labelThirdB.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.labelThirdB.Summary = xrSummary2;
            this.labelThirdB.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.labelThirdB.TextFormatString = StringLookup.Get(32162);
            this.labelThirdB.WordWrap = false;
            // 
            // labelSecondI
            // 
            this.labelSecondI.AutoWidth = true;
            this.labelSecondI.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSecondI.LocationFloat = new DevExpress.Utils.PointFloat(341.5717F, 0F);
            this.labelSecondI.Name = StringLookup.Get(27914);
            this.labelSecondI.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondI.SizeF = new System.Drawing.SizeF(401.1047F, 22.99998F);
            this.labelSecondI.StylePriority.UseFont = false;
            this.labelSecondI.StylePriority.UseTextAlignment = false;
            this.labelSecondI.Text = StringLookup.Get(32179);
            this.labelSecondI.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // groupHeaderSecond
            // 
            this.groupHeaderSecond.Expanded = false;
            this.groupHeaderSecond.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(27432), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderSecond.HeightF = 0F;
            this.groupHeaderSecond.KeepTogether = true;
            this.groupHeaderSecond.Level = 2;
            this.groupHeaderSecond.Name = StringLookup.Get(23383);
            // 
            // groupHeaderThird
            // 
            this.groupHeaderThird.Expanded = false;
            this.groupHeaderThird.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(27376), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderThird.HeightF = 0.6806946F;
            this.groupHeaderThird.KeepTogether = true;
            this.groupHeaderThird.Name = StringLookup.Get(32296);
            // 
            // groupFooterThird
            // 
            this.groupFooterThird.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelThirdA,
            this.labelSecondJ});
            this.groupFooterThird.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(32329))});
            this.groupFooterThird.HeightF = 23F;
            this.groupFooterThird.KeepTogether = true;
            this.groupFooterThird.Name = StringLookup.Get(32354);
            // 
            // labelThirdA
            // 
            this.labelThirdA.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31733))});
            this.labelThirdA.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelThirdA.LocationFloat = new DevExpress.Utils.PointFloat(744.6761F, 0F);
            this.labelThirdA.Name = StringLookup.Get(32387);
            this.labelThirdA.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelThirdA.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.labelThirdA.StylePriority.UseFont = false;
            this.labelThirdA.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.labelThirdA.Summary = xrSummary3;
            this.labelThirdA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.labelThirdA.TextFormatString = StringLookup.Get(32162);
            // 
            // labelSecondJ
            // 
            this.labelSecondJ.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSecondJ.LocationFloat = new DevExpress.Utils.PointFloat(400.5F, 0F);
            this.labelSecondJ.Multiline = true;
            this.labelSecondJ.Name = StringLookup.Get(32406);
            this.labelSecondJ.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSecondJ.SizeF = new System.Drawing.SizeF(342.1765F, 23F);
            this.labelSecondJ.StylePriority.UseFont = false;
            this.labelSecondJ.StylePriority.UseTextAlignment = false;
            this.labelSecondJ.Text = StringLookup.Get(27218);
            this.labelSecondJ.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // secondAmountField
            // 
            this.secondAmountField.DataMember = StringLookup.Get(19942);
            this.secondAmountField.Expression = StringLookup.Get(32425);
            this.secondAmountField.Name = StringLookup.Get(32460);
            // 
            // thirdAmountField
            // 
            this.thirdAmountField.DataMember = StringLookup.Get(32491);
            this.thirdAmountField.Expression = StringLookup.Get(32001);
            this.thirdAmountField.Name = StringLookup.Get(32526);
            // 
            // labelThirdC
            // 
            this.labelThirdC.AutoWidth = true;
            this.labelThirdC.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelThirdC.LocationFloat = new DevExpress.Utils.PointFloat(201.25F, 35.19948F);
            this.labelThirdC.Multiline = true;
            this.labelThirdC.Name = StringLookup.Get(32547);
            this.labelThirdC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelThirdC.SizeF = new System.Drawing.SizeF(514.3431F, 22.99998F);
            this.labelThirdC.StylePriority.UseFont = false;
            this.labelThirdC.StylePriority.UseTextAlignment = false;
            this.labelThirdC.Text = StringLookup.Get(32566);
            this.labelThirdC.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // groupFooterFourth
            // 
            this.groupFooterFourth.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelSourceA,
            this.labelSourceB,
            this.labelTotalsA,
            this.labelThirdC});
            this.groupFooterFourth.HeightF = 65.98225F;
            this.groupFooterFourth.Level = 1;
            this.groupFooterFourth.Name = StringLookup.Get(11667);
            this.groupFooterFourth.PrintAtBottom = true;
            // 
            // labelSourceA
            // 
            this.labelSourceA.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(32647))});
            this.labelSourceA.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSourceA.LocationFloat = new DevExpress.Utils.PointFloat(715.593F, 35.19948F);
            this.labelSourceA.Multiline = true;
            this.labelSourceA.Name = StringLookup.Get(32668);
            this.labelSourceA.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSourceA.SizeF = new System.Drawing.SizeF(83.40698F, 23F);
            this.labelSourceA.StylePriority.UseFont = false;
            this.labelSourceA.StylePriority.UseTextAlignment = false;
            this.labelSourceA.Text = StringLookup.Get(32687);
            this.labelSourceA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.labelSourceA.TextFormatString = StringLookup.Get(27275);
            // 
            // labelSourceB
            // 
            this.labelSourceB.AutoWidth = true;
            this.labelSourceB.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSourceB.LocationFloat = new DevExpress.Utils.PointFloat(201.25F, 0F);
            this.labelSourceB.Multiline = true;
            this.labelSourceB.Name = StringLookup.Get(32706);
            this.labelSourceB.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSourceB.SizeF = new System.Drawing.SizeF(514.3431F, 22.99998F);
            this.labelSourceB.StylePriority.UseFont = false;
            this.labelSourceB.StylePriority.UseTextAlignment = false;
            this.labelSourceB.Text = StringLookup.Get(32725);
            this.labelSourceB.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelTotalsA
            // 
            this.labelTotalsA.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(32764))});
            this.labelTotalsA.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelTotalsA.LocationFloat = new DevExpress.Utils.PointFloat(715.5931F, 0F);
            this.labelTotalsA.Multiline = true;
            this.labelTotalsA.Name = StringLookup.Get(32687);
            this.labelTotalsA.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelTotalsA.SizeF = new System.Drawing.SizeF(83.40698F, 23F);
            this.labelTotalsA.StylePriority.UseFont = false;
            this.labelTotalsA.StylePriority.UseTextAlignment = false;
            this.labelTotalsA.Text = StringLookup.Get(32687);
            this.labelTotalsA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.labelTotalsA.TextFormatString = StringLookup.Get(27275);
            // 
            // groupHeaderFourth
            // 
            this.groupHeaderFourth.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableTotals});
            this.groupHeaderFourth.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(31764), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderFourth.HeightF = 38.3796F;
            this.groupHeaderFourth.Level = 1;
            this.groupHeaderFourth.Name = StringLookup.Get(6614);
            this.groupHeaderFourth.RepeatEveryPage = true;
            // 
            // tableTotals
            // 
            this.tableTotals.LocationFloat = new DevExpress.Utils.PointFloat(0.000333786F, 0F);
            this.tableTotals.Name = StringLookup.Get(7874);
            this.tableTotals.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowTotals});
            this.tableTotals.SizeF = new System.Drawing.SizeF(796.9998F, 38.3796F);
            // 
            // rowTotals
            // 
            this.rowTotals.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.rowTotals.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTotalsA,
            this.cellTotalsB,
            this.cellTotalsC,
            this.cellTotalsD,
            this.cellTotalsE,
            this.cellTotalsF,
            this.cellTotalsG});
            this.rowTotals.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.rowTotals.Name = StringLookup.Get(7891);
            this.rowTotals.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.rowTotals.StylePriority.UseBackColor = false;
            this.rowTotals.StylePriority.UseFont = false;
            this.rowTotals.StylePriority.UsePadding = false;
            this.rowTotals.StylePriority.UseTextAlignment = false;
            this.rowTotals.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.rowTotals.Weight = 1.5351841735839842D;
            // 
            // cellTotalsA
            // 
            this.cellTotalsA.Multiline = true;
            this.cellTotalsA.Name = StringLookup.Get(7830);
            this.cellTotalsA.Text = StringLookup.Get(22590);
            this.cellTotalsA.Weight = 1D;
            // 
            // cellTotalsB
            // 
            this.cellTotalsB.Name = StringLookup.Get(7914);
            this.cellTotalsB.StylePriority.UseTextAlignment = false;
            this.cellTotalsB.Text = StringLookup.Get(27777);
            this.cellTotalsB.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotalsB.Weight = 1.2597771630268668D;
            // 
            // cellTotalsC
            // 
            this.cellTotalsC.Name = StringLookup.Get(7972);
            this.cellTotalsC.StylePriority.UseTextAlignment = false;
            this.cellTotalsC.Text = StringLookup.Get(22635);
            this.cellTotalsC.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotalsC.Weight = 0.7402228369731332D;
            // 
            // cellTotalsD
            // 
            this.cellTotalsD.Name = StringLookup.Get(8026);
            this.cellTotalsD.StylePriority.UseTextAlignment = false;
            this.cellTotalsD.Text = StringLookup.Get(22652);
            this.cellTotalsD.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotalsD.Weight = 1.8234014412878374D;
            // 
            // cellTotalsE
            // 
            this.cellTotalsE.Name = StringLookup.Get(8076);
            this.cellTotalsE.StylePriority.UseTextAlignment = false;
            this.cellTotalsE.Text = StringLookup.Get(22675);
            this.cellTotalsE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotalsE.Weight = 0.5715557303222443D;
            // 
            // cellTotalsF
            // 
            this.cellTotalsF.Name = StringLookup.Get(8144);
            this.cellTotalsF.StylePriority.UseTextAlignment = false;
            this.cellTotalsF.Text = StringLookup.Get(22713);
            this.cellTotalsF.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotalsF.Weight = 0.7071508580917056D;
            // 
            // cellTotalsG
            // 
            this.cellTotalsG.Name = StringLookup.Get(11732);
            this.cellTotalsG.StylePriority.UseTextAlignment = false;
            this.cellTotalsG.Text = StringLookup.Get(15317);
            this.cellTotalsG.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cellTotalsG.Weight = 0.8978919702982124D;
            // 
            // groupHeaderFifth
            // 
            this.groupHeaderFifth.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderFifth.HeightF = 0F;
            this.groupHeaderFifth.Level = 2;
            this.groupHeaderFifth.Name = StringLookup.Get(7313);
            // 
            // groupHeaderSixth
            // 
            this.groupHeaderSixth.HeightF = 0F;
            this.groupHeaderSixth.Name = StringLookup.Get(8829);
            // 
            // groupHeaderSeventh
            // 
            this.groupHeaderSeventh.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(32793), DevExpress.XtraReports.UI.XRColumnSortOrder.Descending)});
            this.groupHeaderSeventh.HeightF = 0F;
            this.groupHeaderSeventh.Level = 1;
            this.groupHeaderSeventh.Name = StringLookup.Get(32806);
            // 
            // fourthAmountField
            // 
            this.fourthAmountField.DataMember = StringLookup.Get(32066);
            this.fourthAmountField.Expression = StringLookup.Get(32841);
            this.fourthAmountField.Name = StringLookup.Get(32906);
            // 
            // labelFooterNote
            // 
            this.labelFooterNote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(32949))});
            this.labelFooterNote.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelFooterNote.LocationFloat = new DevExpress.Utils.PointFloat(30.16764F, 129.0834F);
            this.labelFooterNote.Multiline = true;
            this.labelFooterNote.Name = StringLookup.Get(7338);
            this.labelFooterNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelFooterNote.SizeF = new System.Drawing.SizeF(370.3323F, 18.27788F);
            this.labelFooterNote.StylePriority.UseFont = false;
            // 
            // dataSource
            // 
            this.dataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.TransactionPerdiemAdvancedDTO);
            this.dataSource.Name = StringLookup.Get(33064);
            // 
            // InvoicePerDiemAdvanced
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderInvoice,
            this.pageHeader,
            this.detailReport,
            this.detailReportSecond,
            this.groupFooterFourth,
            this.groupHeaderFourth,
            this.groupHeaderFifth,
            this.groupHeaderSixth});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.amountField,
            this.detailField,
            this.secondAmountField,
            this.thirdAmountField,
            this.fourthAmountField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.dataSource});
            this.DataSource = this.dataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 24F, 25F, 59F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.logoPathParameter,
            this.invoiceIdParameter,
            this.companyNameParameter,
            this.dateFormatParameter,
            this.startDateParameter,
            this.endDateParameter,
            this.reportTitleParameter});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.controlStyle});
            this.Version = StringLookup.Get(10363);
            this.AfterPrint += new System.EventHandler(this.ApplyPageWatermarks);
            ((System.ComponentModel.ISupportInitialize)(this.tableSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLinesSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
